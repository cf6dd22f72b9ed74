/*
 * startButton loads build index 2, controlButton loads index 3, and Setup shows this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Startscreen : MonoBehaviour
{
    public void Setup()
    {
        gameObject.SetActive(true);
    }

    public void startButton()
    {
        SceneManager.LoadScene(2);
    }

    public void controlButton()
    {
        SceneManager.LoadScene(3);
    }
}
