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
        Assert.NotNull(Host.Find("GameController"));
    }
}
