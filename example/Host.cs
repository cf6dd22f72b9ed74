// Plays the Unity engine's part on the stand-in in stubs/: it builds the scenes, runs frames and
// hands keys and button clicks to the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene's objects when the stubbed SceneManager asks, keeps the current screen's click
/// methods by name and the game's ball, and turns text commands into held keys and engine frames.
/// Start must come first, because it installs Build as the scene callback. Each later scene change
/// runs Build again, which empties buttons and ball before filling them for the new scene.
/// </summary>
public static class Host
{
    public static readonly Dictionary<string, Action> buttons = new();
    public static GameObject ball;

    public static void Start()
    {
        // LoadScene only queues the index; the Step applies it at frame end, clearing every object
        // and calling Build, so Build must be set first.
        SceneManager.build = Build;
        SceneManager.LoadScene(0);
        Engine.Step();
    }

    // A button, keys and a frame count ("a d 20", "50"), "fall" or "land"; false for any other line.
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line steps no frame yet counts as handled; Program sends one first to print the
        // opening scene.
        if (words.Length == 0)
        {
            return true;
        }
        int frames = 1;
        // Releasing every key first lets a click, fall or land run with nothing held, and makes
        // each key of a frame-count line down on its first frame even when the previous line held
        // it.
        Input.Hold();
        if (buttons.TryGetValue(words[0], out Action click))
        {
            click();
        }
        else if (ball != null && words[0] == "fall")
        {
            Rigidbody body = ball.GetComponent<Rigidbody>();
            // Only the height drops, to 0, which is below the 0.3 where the tests expect the game
            // to end; the frame that follows lets the scripts see it.
            body.position = new Vector3(body.position.x, 0, body.position.z);
        }
        else if (ball != null && words[0] == "land")
        {
            ball.SendMessage("OnCollisionEnter", new Collision());
            frames = 0;
        }
        else if (int.TryParse(words[^1], out frames))
        {
            // For "a d 20" this holds a and d for 20 frames, and for "50" it holds nothing; a last
            // word that is not an int makes the line return false.
            Input.Hold(words.SkipLast(1).ToArray());
        }
        else
        {
            return false;
        }
        for (; frames > 0; frames--)
        {
            Engine.Step();
        }
        return true;
    }

    static void Build(int scene)
    {
        buttons.Clear();
        ball = null;
        if (scene == 0)
        {
            // Screens sit on inactive objects, which the engine's Step skips, so they get no Start
            // or Update and Setup is called here instead.
            Startscreen screen = Inactive().AddComponent<Startscreen>();
            screen.Setup();
            buttons["startButton"] = screen.startButton;
            buttons["controlButton"] = screen.controlButton;
        }
        else if (scene == 1)
        {
            GameOverScreen screen = Inactive().AddComponent<GameOverScreen>();
            screen.Setup();
            buttons["RestartButton"] = screen.RestartButton;
            buttons["backmainmenubutton"] = screen.gameObject.AddComponent<backmainmenu>().backmainmenubutton;
        }
        else if (scene == 3)
        {
            ControlScreen screen = Inactive().AddComponent<ControlScreen>();
            screen.Setup();
            buttons["returnButton"] = screen.returnButton;
        }
        else
        {
            // Every index other than 0, 1 and 3, scene 2 among them, builds the game.
            BuildGame();
        }
    }

    static void BuildGame()
    {
        // RidgeSpawner places a curve by its far end, turned 180 or 25 degrees, so a curve's spawn
        // point is at its origin.
        RidgeTemplates ridge = new GameObject { tag = "Ridge" }.AddComponent<RidgeTemplates>();
        // A straight is 4 long: its spawn point sits 4 along x with no turn, and its plane point
        // sits 1 below its origin.
        ridge.straight = Piece(4, 0);
        ridge.boost = Piece(4, 0);
        ridge.curveLeft = Piece(0, 90);
        ridge.curveRight = Piece(0, -90);
        ridge.curveLeft45 = Piece(0, -20);
        ridge.curveRight45 = Piece(0, 20);

        DesertTemplates desert = new GameObject { tag = "DesertItem" }.AddComponent<DesertTemplates>();
        foreach (var field in typeof(DesertTemplates).GetFields())
        {
            field.SetValue(desert, Inactive("Item"));
        }
        // The plane template stays inactive, so Plane and ItemSpawn lookups miss it; its three
        // item points sit at (4, 0, 4), (-4, 0, 4) and (0, 0, -4).
        GameObject plane = Inactive("Plane");
        Child(plane, new Vector3(4, 0, 4)).AddComponent<ItemSpawn>();
        Child(plane, new Vector3(-4, 0, 4)).AddComponent<ItemSpawn>();
        Child(plane, new Vector3(0, 0, -4)).AddComponent<ItemSpawn>();
        new GameObject { tag = "Empty" }.AddComponent<PlaneTemplate>().plane = plane;

        // The first straight starts at x -2, so its spawn point lands at x 2 and the ball at x 0
        // starts halfway along it.
        Object.Instantiate(ridge.straight, new Vector3(-2, 0, 0), Quaternion.identity);
        ball = new GameObject();
        ball.transform.position = new Vector3(0, 1, 0);
        ball.AddComponent<Rigidbody>();
        PlayerController player = ball.AddComponent<PlayerController>();
        player.speed = 10;
        player.highscore = new GameObject().AddComponent<Text>();
        player.scoreText = new GameObject().AddComponent<TextMeshProUGUI>();
        GameObject camera = new GameObject { tag = "MainCamera" };
        camera.transform.position = new Vector3(-3, 2.5f, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().Player = ball.transform;
    }

    static GameObject Piece(float length, float turn)
    {
        GameObject piece = Inactive();
        piece.AddComponent<RidgeDestroyer>();
        Child(piece, new Vector3(length, 0, 0)).AddComponent<RidgeSpawner>().transform.rotation = Quaternion.Euler(0, turn, 0);
        Child(piece, new Vector3(0, -1, 0)).AddComponent<PlaneSpawn>();
        return piece;
    }

    /// <summary>
    /// Positions are world positions that children keep when the parent moves, so they act as
    /// offsets only because each parent here sits at the origin.
    /// </summary>
    static GameObject Child(GameObject parent, Vector3 position)
    {
        GameObject child = new GameObject();
        child.transform.parent = parent.transform;
        child.transform.position = position;
        return child;
    }

    static GameObject Inactive(string tag = null)
    {
        GameObject inactive = new GameObject { tag = tag };
        inactive.SetActive(false);
        return inactive;
    }
}
