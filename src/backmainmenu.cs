/*
 * backmainmenubutton loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backmainmenu : MonoBehaviour
{
    public void backmainmenubutton()
    {
        SceneManager.LoadScene(0);
    }
}
