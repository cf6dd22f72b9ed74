/*
 * Drives the player ball and its score. Update adds the x–z distance moved to score, raises speed
 * at score steps and latches a space press. FixedUpdate steers with a and d, applies the latched
 * jump once per landing and pushes along the heading. It loads "Loading Screen" when y drops to
 * 0.3 or below, and it writes score and the PlayerPrefs high score to the texts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using TMPro;

public class PlayerController : MonoBehaviour
{

    public float speed;
    private float forwardSpeed = 1f;
    private Rigidbody rb;
    private float angle;
    private float score;
    private int score_int;
    private int highscore_int;
    private float x, z, x1, z1;
    public Text highscore;
    public TextMeshProUGUI scoreText;
    private bool jumpcheck = true;
    private bool speedFlag;
    private int jump = 0;
    private float time1;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        SetscoreText();
    }

    void Update()
    {
        x = rb.position.x;
        z = rb.position.z;
        // This is the straight-line distance since the previous frame: moving from (0,0) to (3,4)
        // adds 5. x1 and z1 start at 0, so the first frame adds the distance from the origin.
        score = score + Mathf.Pow(Mathf.Pow((x - x1), 2) + Mathf.Pow((z - z1), 2), 0.5f);
        x1 = x;
        z1 = z;
        // At score 59.4, (int)59.4 + 1 = 60, so speed rises once. speedFlag then blocks repeats
        // until (int)score + 1 is no longer a multiple of 20.
        if(((int)score + 1) % 60 == 0 && speedFlag == false)
        {
            speed++;
            speedFlag = true;
        }
        if (((int)score + 1) % 20 != 0 && speedFlag == true)
        {
            speedFlag = false;
        }
        // Read every frame, as a frame may have no physics step.
        if (Input.GetKeyDown("space"))
        {
            jump = 1;
        }
    }

    void SetscoreText()
    {
        score_int = (int)score;

        if (score_int > highscore_int)
        {
            PlayerPrefs.SetInt("Highscore", score_int);
            highscore.text = score_int.ToString();
        }
        scoreText.text = "Score:" + score_int.ToString() + "\nHigh Score:" + highscore_int.ToString();
    }

    void FixedUpdate()
    {
        highscore_int = PlayerPrefs.GetInt("Highscore", 0);

        if (Input.GetKey("a"))
        {
            angle = angle - 1;
        }

        if (Input.GetKey("d"))
        {
            angle = angle + 1;
        }

        if (jump == 1 && jumpcheck == true)
        {
            Vector3 jumpForce = new Vector3(0.0f, 200.0f, 0.0f);
            rb.AddForce(jumpForce);
            jumpcheck = false;
        }
        jump = 0;

        Vector3 movement = new Vector3(forwardSpeed, 0.0f, 0.0f);
        // Turns the unit push along x by angle degrees about y, and each a or d physics step
        // changes angle by one degree.
        movement = Quaternion.Euler(0, angle, 0) * movement;
        movement.Normalize();
        rb.AddForce(movement * speed);

        if(rb.position.y <= 0.3f)
        {
            SceneManager.LoadScene("Loading Screen");
        }

        SetscoreText();
    }
    void OnCollisionEnter(Collision collision)
    {
        if(jumpcheck == false)
        {
            jumpcheck = true;
        }
        
    }
}
