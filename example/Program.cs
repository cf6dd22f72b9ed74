// Runs one command a line until the input ends; see README.md.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

Host.Start();
int shown = -1;
// The loop opens with an empty line, which Run handles without stepping, so the start scene is
// printed before any input; ReadLine's null at end of input stops it.
for (string line = ""; line != null; line = Console.ReadLine())
{
    if (!Host.Run(line))
    {
        Console.WriteLine("not here: " + line);
    }
    Scene scene = SceneManager.GetActiveScene();
    // shown starts at -1, which is no build index, so the first scene is printed and later ones
    // only on a change.
    if (scene.buildIndex != shown)
    {
        shown = scene.buildIndex;
        Console.WriteLine($"== {scene.name}: {string.Join(", ", Host.buttons.Keys)}");
    }
    if (Host.ball != null)
    {
        Console.WriteLine($"{Host.ball.GetComponent<PlayerController>().scoreText.text?.Replace('\n', ' ')}; ball {Host.ball.transform.position}; "
            + $"pieces {Object.FindObjectsOfType<RidgeDestroyer>().Length}, planes {GameObject.FindGameObjectsWithTag("Plane").Length}, items {GameObject.FindGameObjectsWithTag("Item").Length}");
    }
}
