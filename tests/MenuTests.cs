/*
 * Checks the menu scene's lines: the theme, Play, hover, Exit and the play clock.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void Theme_PlaysFromTheStart_AndItsManagerLivesOnInTheGame()
    {
        var lines = Play.Run("button Play\nwait 0.1\nshow AudioManager\n");
        Play.Ordered(lines, "sound Theme", "scene 1", "AudioManager active=True");
        // Loading scene 1 keeps the AudioManager and does not play the theme a second time.
        Assert.Equal(1, Play.Count(lines, "sound Theme"));
    }

    [Fact]
    public void Play_ClicksAndLoadsTheGame()
    {
        Play.Ordered(Play.Run("button Play\nshow Mainboard\n"), "sound OnClickButton", "scene 1", "Mainboard active=True");
    }

    [Fact]
    public void Hover_PlaysItsSound()
    {
        Play.Ordered(Play.Run("hover Menu\n"), "sound OnButton");
    }

    [Fact]
    public void Exit_Quits_AndLaterCommandsDoNothing()
    {
        var lines = Play.Run("button Exit\nhover Menu\n");
        // The quit line comes last: the hover after Exit writes nothing.
        Assert.Equal("quit", lines[^1]);
        Assert.DoesNotContain("sound OnButton", lines);
    }

    [Fact]
    public void Clock_ShowsPlayTime()
    {
        // 65.5 seconds shows as 01 : 05, minutes and whole seconds.
        Play.Ordered(Play.Run("button Play\nwait 65.5\nshow Clock\n"), "Clock active=True pos=(0.00, 0.00, 0.00) text=\"01 : 05\"");
    }
}
