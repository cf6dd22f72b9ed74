/*
 * returnButton loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controls123 : MonoBehaviour
{
    public void returnButton()
    {
        SceneManager.LoadScene(0);
    }
}
