using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static int Click(Action<GameObject> button)
    {
        button(new GameObject());
        Engine.Step();
        return SceneManager.GetActiveScene().buildIndex;
    }

    [Fact]
    public void EachScreenButtonLoadsTheSceneItNames()
    {
        Assert.Equal(3, Click(o => o.AddComponent<Startscreen>().controlButton()));
        Assert.Equal(0, Click(o => o.AddComponent<ControlScreen>().returnButton()));
        Assert.Equal(2, Click(o => o.AddComponent<Startscreen>().startButton()));
        Assert.Equal(0, Click(o => o.AddComponent<Controls123>().returnButton()));
        Assert.Equal(2, Click(o => o.AddComponent<GameOverScreen>().RestartButton()));
        Assert.Equal(0, Click(o => o.AddComponent<backmainmenu>().backmainmenubutton()));
    }
}
