/*
 * Tests the main menu from Host.Start: the display size it asks for, the panel swaps from button
 * clicks, Host.Play refusing bad lines, quitting, the canvas scaling and Cancel returning to the
 * menu from every other scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Lists the active panels in a fixed order, so two open panels show as "Choice Controls".
    /// </summary>
    static string Shown() => string.Join(" ", new[] { "Menu", "Choice", "Controls" }.Where(n => Find(n) != null));

    [Fact]
    public void MainMenuAsksForFullHdAndSwapsPanels()
    {
        // Start is called again so that the menu's resolution request replaces 800x600.
        Screen.SetResolution(800, 600, false);
        Host.Start();
        Assert.Equal((1920, 1080, false), (Screen.width, Screen.height, Screen.fullScreen));
        Play("click ToChoice");
        Assert.Equal("Choice", Shown());
        Play("click ToControls");
        Assert.Equal("Choice Controls", Shown());
        Play("click ToMennu");
        Assert.Equal("Menu", Shown());
        // MainMenu declares no Start method and "soon" is no time, so Play refuses both lines.
        Assert.False(Host.Play("click Start"));
        Assert.False(Host.Play("soon Fire1"));
        Play("click ExitGame");
        Assert.True(Host.Quit);
    }

    [Theory]
    [InlineData("ToGoodGame", "Scenes/Level")]
    [InlineData("ToEvilGame", "Scenes/Evil")]
    [InlineData("ToHorror", "Scenes/Horror")]
    public void GameButtonsLoadTheirScene(string button, string scene)
    {
        Play("click " + button);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void CanvasesScaleToTheDisplayOnlyUnder101()
    {
        Host.Start(1280, 720);
        // At 1280x720 both canvases scale by 1280/1920, about 0.667. At 1920x1080 and above, the
        // scale stays 1.
        Assert.Equal(0.667, Get<Canvas>("All").scaleFactor, 3);
        Assert.Equal(0.667, Get<Canvas>("Optional").scaleFactor, 3);
        Display.main.systemWidth = 1920;
        Display.main.systemHeight = 1080;
        Play("0.02");
        Assert.Equal(1, Get<Canvas>("All").scaleFactor);
        Display.main.systemWidth = 2560;
        Display.main.systemHeight = 1440;
        Play("0.02");
        Assert.Equal(1, Get<Canvas>("All").scaleFactor);
    }

    [Theory]
    [InlineData("Scenes/Level")]
    [InlineData("Scenes/Horror")]
    [InlineData("Scenes/Evil")]
    [InlineData("Scenes/Ending")]
    [InlineData("Scenes/EvilEnding")]
    [InlineData("Scenes/FailedEnding1")]
    [InlineData("Scenes/FailedEnding2")]
    [InlineData("Scenes/FailedEnding3")]
    [InlineData("Scenes/FailedEnding4")]
    public void CancelGoesBackToTheMenu(string scene)
    {
        // Loads the scene directly, so no button click is involved.
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Play("0.04", "0.02 Cancel");
        Assert.Equal("Scenes/MainMenu", Scene);
    }
}
