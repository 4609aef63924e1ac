/*
 * Drives the main menu through Host with tap and wait commands, then checks the loaded level name
 * and the decorations' transforms after each step.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TapOnPlayLoadsTheGameAndATapBesideItDoesNot()
    {
        Host.Load("MainMenu");
        Program.Run("tap 3 0");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.NotNull(Host.Find("PlayButton"));

        Program.Run("tap 0 0");
        Assert.Equal("Test", Application.loadedLevelName);
    }

    [Fact]
    public void DecorationsMoveRightAndTurnAtTheirRates()
    {
        Host.Load("MainMenu");
        // After one second the sun has turned 45 degrees, and a turn by angle a about z gives a
        // quaternion z of sin(a/2), hence sin(pi/8).
        Host.Wait(1);
        Assert.Equal(-5, Host.Find("Cloud").transform.position.x, 3);
        // 45 degrees about z
        Assert.Equal(Math.Sin(Math.PI / 8), Host.Find("Sun").transform.rotation.z, 3);
    }
}
