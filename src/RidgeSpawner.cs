/*
 * Turns a spawn point into one track piece once its parent is within 200 units ahead of the camera
 * on x, then destroys the point. Static turn sums the curves placed: -1 for a left 90, -0.5 for a
 * left 45, and the same positive amounts for rights. Left curves need turn of 0 or more and rights
 * 0 or less. Tracing from 0, this keeps turn between -1 and 1.
 */
using UnityEngine;

public class RidgeSpawner : MonoBehaviour
{
    private RidgeTemplates templates;
    private int rand;
    public static float turn;
    void Start()
    {
        templates = GameObject.FindGameObjectWithTag("Ridge").GetComponent<RidgeTemplates>();
    }

    void Update()
    {
        if(transform.parent.transform.position.x - Camera.main.transform.position.x <= 200)
        {
            // Gives 40 to 99. With rand 92 and turn -0.5 a right 90 is placed and turn becomes
            // 0.5. With rand 92 and turn 0.5 every curve test fails and a straight is placed.
            rand = Random.Range(40, 100);
            if(rand >= 95 && turn >= 0)
            {
                Vector3 pos = new Vector3(2.0f, 0, 1.88f);
                // The offset is in the point's local frame. Rotating it by the point's y angle
                // gives the world position for the curve piece.
                Vector3 newPos = transform.position + Quaternion.Euler(0f, transform.eulerAngles.y, 0f) * pos;
                Instantiate(templates.curveLeft, newPos, transform.rotation * Quaternion.Euler(0, -180, 0));
                turn--;
            }
            else if(rand >= 90 && rand <= 95 && turn <= 0)
            {
                Vector3 pos = new Vector3(2.0f, 0, -1.88f);
                Vector3 newPos = transform.position + Quaternion.Euler(0f, transform.eulerAngles.y, 0f) * pos;
                Instantiate(templates.curveRight, newPos, transform.rotation * Quaternion.Euler(0, -180, 0));
                turn++;
            }
            else if(rand >= 40 && rand <= 50)
            {
                Instantiate(templates.boost, transform.position, transform.rotation);
            }

            // 45 Degree CURVES
            else if(rand >= 80 && rand <= 90 && turn >= 0)
            {
                Vector3 pos = new Vector3(2.34f, 0, 1.07f);
                Vector3 newPos = transform.position + Quaternion.Euler(0f, transform.eulerAngles.y, 0f) * pos;
                Instantiate(templates.curveLeft45, newPos, transform.rotation * Quaternion.Euler(0f, -25, 0f));
                turn = turn - 0.5f;
            }
            else if (rand >= 70 && rand <= 80 && turn <= 0)
            {
                Vector3 pos = new Vector3(2.34f, 0, -1.07f);
                Vector3 newPos = transform.position + Quaternion.Euler(0f, transform.eulerAngles.y, 0f) * pos;
                Instantiate(templates.curveRight45, newPos, transform.rotation * Quaternion.Euler(0f, 25, 0f));
                turn = turn + 0.5f;
            } 
            else
            {
                Instantiate(templates.straight, transform.position, transform.rotation);
            }
            Destroy(gameObject);
            Debug.Log(turn);
        }
    }   
}
