/*
 * Plays the game through Host commands on the stubbed engine and checks scene changes, ball
 * motion, jumps, score, camera, and the spawning and removal of track pieces, planes and items.
 * Each test begins with Host.Start, or with Game, which also clicks startButton, to rebuild the
 * scenes from scratch. Frame counts turn into time at Engine.step, 0.02 s a frame. The stub has no
 * gravity, so a velocity stays until a script or a test changes it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// Through the example host; in one class, as the stand-in's state is static.
public class GameTests
{
    static int Scene => SceneManager.GetActiveScene().buildIndex;
    static Rigidbody Body => Host.ball.GetComponent<Rigidbody>();
    static PlayerController Player => Host.ball.GetComponent<PlayerController>();
    static int Planes => GameObject.FindGameObjectsWithTag("Plane").Length;

    static void Game()
    {
        Host.Start();
        Host.Run("startButton");
    }

    [Fact]
    public void EachScreenButtonLoadsTheSceneItNames()
    {
        Host.Start();
        Host.Run("controlButton");
        // Controls123 is not one of the built screens, so it gets its own active object, and its
        // return is checked after one Step.
        new GameObject().AddComponent<Controls123>().returnButton();
        Engine.Step();
        Assert.Equal(0, Scene);
        foreach (string line in new[] { "controlButton 3", "returnButton 0", "startButton 2", "fall 1", "RestartButton 2", "fall 1", "backmainmenubutton 0" })
        {
            // Each entry ends in a space and the expected build index: line[..^2] is the command
            // and line[^1] - '0' is the digit as an int, so "startButton 2" clicks startButton and
            // expects scene 2.
            Assert.True(Host.Run(line[..^2]));
            Assert.Equal(line[^1] - '0', Scene);
        }
    }

    [Fact]
    public void BallRollsAlongXWithForceSpeedAndDAndATurnIt()
    {
        Game();
        Host.Run("20");
        // At mass 1 a force of speed each frame adds speed times step to the velocity, so 20
        // frames give 10 × 0.02 × 20 = 4 along x.
        Assert.Equal(Player.speed * Engine.step * 20, Body.velocity.x, 3);
        Assert.Equal(0, Body.position.z);
        Host.Run("d 30");
        Assert.True(Body.position.z < 0);
        Game();
        Host.Run("a 30");
        Assert.True(Body.position.z > 0);
    }

    [Fact]
    public void SpaceJumpsOnceUntilACollision()
    {
        Game();
        Host.Run("space 2");
        float rise = Body.velocity.y;
        Assert.True(rise > 0);
        Host.Run("space 2");
        Assert.Equal(rise, Body.velocity.y);
        Host.Run("land");
        // land ran no frame and Run released every key, so holding space here makes it down for
        // the direct Update call below.
        Input.Hold("space");
        Host.ball.SendMessage("Update", null); // a frame with no physics step
        Host.Run("1");
        // The first rise is still in the velocity, so one more jump doubles it.
        Assert.Equal(2 * rise, Body.velocity.y);
    }

    [Fact]
    public void ScoreIsTheDistanceRolledAndSpeedRisesOnceAt59()
    {
        Game();
        PlayerPrefs.SetInt("Highscore", 1000);
        float distance = 0, shown = 0;
        for (int frame = 0; frame < 60; frame++)
        {
            // shown trails distance by one frame; the asserted score text is expected to hold that
            // value cut to an int.
            shown = distance;
            Vector3 before = Body.position;
            Host.Run("d 1");
            Vector3 moved = Body.position - before;
            distance += Mathf.Pow(moved.x * moved.x + moved.z * moved.z, 0.5f);
        }
        Assert.Equal($"Score:{(int)shown}\nHigh Score:1000", Player.scoreText.text);
        Player.speed = 0;
        Body.velocity = Vector3.zero;
        // With speed and velocity at zero, only this shift moves the ball, bringing the summed
        // distance to 59.5; speed 1 after five frames means one rise in all, not one a frame.
        Body.position = Body.position + new Vector3(59.5f - distance, 0, 0);
        Host.Run("5");
        Assert.Equal(1, Player.speed);
    }

    [Fact]
    public void BeatenHighScoreIsSavedShownAndKept()
    {
        Game();
        PlayerPrefs.SetInt("Highscore", 3);
        Host.Run("60");
        int best = PlayerPrefs.GetInt("Highscore", 0);
        Assert.True(best > 3);
        Assert.Equal(best.ToString(), Player.highscore.text);
        Host.Run("fall");
        Host.Run("RestartButton");
        Host.Run("10");
        Assert.Equal(best, PlayerPrefs.GetInt("Highscore", 0));
        Assert.EndsWith("High Score:" + best, Player.scoreText.text);
        Assert.Null(Player.highscore.text);
    }

    [Fact]
    public void BallHasFallenAtHeight03()
    {
        Game();
        Body.position = new Vector3(0, 0.31f, 0);
        Host.Run("1");
        Assert.Equal(2, Scene);
        // A height of 0.31 keeps the game (scene 2) and 0.3 ends it (scene 1).
        Body.position = new Vector3(0, 0.3f, 0);
        Host.Run("1");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void CameraFacesTheBallFromHalfItsDistanceAbove()
    {
        Game();
        Body.position = new Vector3(0, 3, 0);
        Host.Run("100");
        Transform camera = Camera.main.transform;
        Vector3 toBall = (Host.ball.transform.position - camera.position).normalized - camera.forward;
        Assert.True(toBall.x * toBall.x + toBall.y * toBall.y + toBall.z * toBall.z < 0.01f);
        Assert.Equal(3 + 1.5f, camera.position.y, 2);
    }

    [Fact]
    public void NewGameStartsStraightAndPlacesOnePieceOnlyWithin200()
    {
        Host.Start();
        // turn is static and outlives scenes, so a value of 1 set before the build shows that the
        // new game resets it to 0.
        RidgeSpawner.turn = 1;
        Host.Run("startButton");
        // With the camera 1000 back, the first spawn point at x 2 is over 200 away and places
        // nothing; with the camera back at x -3 it places one piece and its object goes.
        Camera.main.transform.position = new Vector3(-1000, 0, 0);
        Engine.Step();
        Assert.Equal(0, RidgeSpawner.turn);
        RidgeSpawner first = Assert.Single(Object.FindObjectsOfType<RidgeSpawner>());
        Camera.main.transform.position = new Vector3(-3, 2.5f, 0);
        Engine.Step();
        Assert.Equal(2, Object.FindObjectsOfType<RidgeDestroyer>().Length);
        Assert.DoesNotContain(first.gameObject, Engine.objects);
    }

    [Fact]
    public void TrackKeepsWithin90DegreesAndDropsPiecesBehindTheCamera()
    {
        Game();
        for (int frame = 0; frame < 500; frame++)
        {
            Host.Run("1");
            Assert.InRange(RidgeSpawner.turn, -1, 1);
        }
        RidgeDestroyer[] pieces = Object.FindObjectsOfType<RidgeDestroyer>();
        Assert.True(pieces.Length < 200 && pieces.Length < RidgeDestroyer.maxRidge);
        Assert.All(pieces, piece => Assert.True(piece.transform.position.x > Camera.main.transform.position.x - 10));
    }

    [Fact]
    public void PlanePointPlacesAPlaneAfterATenthOfASecondUnlessAPlaneCoversIt()
    {
        Game();
        Host.Run("1");
        PlaneSpawn[] points = Object.FindObjectsOfType<PlaneSpawn>();
        points[0].OnTriggerEnter(new GameObject { tag = "Player" }.AddComponent<Collider>());
        points[1].OnTriggerEnter(new GameObject { tag = "Plane" }.AddComponent<Collider>());
        // Invoke rounds 0.1 s over 0.02 s steps to 5 frames, so the count rises once on the fifth
        // frame and then holds.
        Host.Run("4");
        Assert.Equal(1, Planes);
        Host.Run("1");
        Assert.Equal(2, Planes);
        Host.Run("1");
        Assert.Equal(2, Planes);
        Game();
        Transform piece = Object.FindObjectsOfType<RidgeDestroyer>()[0].transform;
        piece.position = new Vector3(300, 0, 0);
        Host.Run("6");
        Assert.Equal(0, Planes);
        piece.position = Vector3.zero;
        Host.Run("5");
        Assert.Equal(1, Planes);
    }

    [Fact]
    public void ItemPointPlacesAtMostOneItemWithin500AndGoes()
    {
        Game();
        GameObject plane = GameObject.FindGameObjectWithTag("Empty").GetComponent<PlaneTemplate>().plane;
        Object.Instantiate(plane, Vector3.zero, Quaternion.identity);
        // The copy at x 600 is beyond 500, so only the three points of the copy at the origin, at
        // x 4, -4 and 0, may hold items.
        Object.Instantiate(plane, new Vector3(600, 0, 0), Quaternion.identity);
        Host.Run("1");
        Assert.Empty(Object.FindObjectsOfType<ItemSpawn>());
        GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
        Assert.True(items.Length <= 3 && items.All(item => item.transform.position.x < 10));
    }
}
