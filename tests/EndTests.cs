/*
 * Load the "end" scene, set PlayerPrefs after it is built but before the first frame, when Start
 * runs, and then check the score displays, the restart tap and the load sound.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EndTests
{
    [Fact]
    public void EndScreenShowsSavedScoresAndZeroForMissingOrMinusOne()
    {
        Host.Load("end");
        PlayerPrefs.SetInt("highscore", -1);
        PlayerPrefs.SetInt("lastscore", 12);
        Host.Wait(0.02f);
        Assert.Equal("0", Host.Number(2));
        Assert.Equal("12", Host.Number(0));

        Host.Load("end");
        Host.Wait(0.02f);
        Assert.Equal("0", Host.Number(0));
    }

    [Fact]
    public void NumberShowsADigitEveryHalfUnitAndANewOneReplacesIt()
    {
        Host.Load("end");
        PlayerPrefs.SetInt("highscore", 305);
        Host.Wait(0.02f);
        List<GameObject> digits = Host.Digits(2);
        Assert.Equal("305", Host.Number(2));
        // HighScore sits at x = -1, so the three digits of 305 land half a unit apart, at -1, -0.5
        // and 0.
        Assert.Equal(new float[] { -1, -0.5f, 0 }, digits.ConvertAll(d => d.transform.position.x));

        Host.Find("HighScore").GetComponent<NumberDisplay>().NumberToDisplay = 7;
        Host.Wait(0.02f);
        Assert.Equal("7", Host.Number(2));
    }

    [Fact]
    public void TapOnRestartLoadsTheMenu()
    {
        Host.Load("end");
        Host.Tap(Host.Find("RestartButton"));
        // LoadLevel only sets a pending name, which the frame applies at its end, so the scene has
        // changed once the tap's frame is over.
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void GameOverSoundPlaysWhenTheEndLoads()
    {
        Host.Load("end");
        Assert.Equal(new string[] { "gameover" }, AudioSource.played);
    }
}
