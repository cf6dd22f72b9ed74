using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverScreen : MonoBehaviour
{

    public void Setup()
    {
        gameObject.SetActive(true);
    }

    public void RestartButton()
    {
        // Reloading index 2 rebuilds the scene objects, but static fields such as
        // RidgeSpawner.turn keep their values.
        SceneManager.LoadScene(2);
    }
}
