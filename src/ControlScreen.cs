/*
 * Setup shows this object, and returnButton loads the scene named "Start Screen".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlScreen : MonoBehaviour
{
    public void Setup()
    {
        gameObject.SetActive(true);
    }

    public void returnButton()
    {
        SceneManager.LoadScene("Start Screen");
    }
}
