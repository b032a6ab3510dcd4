/*
 * Drives the Menu scene through Play with click and slider lines, then checks the status text each
 * frame returns: the open canvases, option flags, volumes, slider, screen size and sounds played.
 * Both tests share one static program, so each step builds on the state the one before it left.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsAndOptions()
    {
        Assert.Contains("canvases Menu1 |", Play.Start("Menu"));
        Assert.Contains("canvases Menu1,Opmenu | op False pl True | volume eff 1.00 main 0.70 | slider 0.70 | screen 1920x1080 | sounds eff:flip", Play.Run("click=Menu.OpenOp"));
        // A second OpenOp click closes the options canvas again.
        Assert.Contains("canvases Menu1 |", Play.Run("click=Menu.OpenOp"));
        Assert.Contains("canvases Menu1,Note |", Play.Run("click=Menu.Opennote"));
        Assert.Contains("main 0.30", Play.Run("slider=0.3"));
        Assert.Contains("screen 1280x720", Play.Run("click=Menu.ChangeRes"));   // wraps to the first
        Assert.Contains("screen 1600x900", Play.Run("click=Menu.ChangeRes"));
        Assert.Contains("screen 1920x1080", Play.Run("click=Menu.ChangeRes"));
        Assert.StartsWith("Level", Play.Run("click=Menu.PlayGame"));
        Play.Start("Menu");
        Play.Run("click=Menu.ExitGame");
        Assert.True(StandInEngine.quitRequested);
    }

    [Fact]
    public void SoundToggleMutesAndTheFlipStaysSilent()
    {
        Play.Start("Menu");
        Assert.Contains("main 0.00", Play.Run("click=OpMenu.Sound"));
        // While muted, opening the options records nothing after "sounds ".
        Assert.EndsWith("sounds ", Play.Run("click=Menu.OpenOp"));
        Assert.Contains("main 0.70", Play.Run("click=OpMenu.Sound"));
    }
}
