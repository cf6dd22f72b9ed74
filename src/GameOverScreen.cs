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
        // Reloading index 2 rebuilds the scene objects; static fields keep their values, so
        // RidgeTemplates resets RidgeSpawner.turn when the game starts.
        SceneManager.LoadScene(2);
    }
}
