/*
 * Gives every test a new game on the menu with nothing saved, runs text commands through Game.Do
 * and reads numbers back out of the status line. Saved values, the pause flag and timeScale are
 * static, so parallel runs are switched off for the whole assembly.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new run of the game on "Main Menu" with nothing saved.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        // The pause flag is static and would otherwise carry over from the previous test.
        PopUp.isPaused = false;
        Game.Begin();
    }

    /// <summary>
    /// Returns only the status after the last line, or null when no lines are given.
    /// </summary>
    protected static string Do(params string[] lines)
    {
        string status = null;
        foreach (string line in lines) status = Game.Do(line);
        return status;
    }

    protected static float Number(string status, string name) =>
        float.Parse(Regex.Match(status, name + @"=\(?(-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
}

public class MenuTests : Play
{
    [Fact]
    public void NewGameThenResumeShowsSavedBrains()
    {
        Assert.StartsWith("play=NEW GAME brains=- ", Do("wait 1"));
        Assert.Contains("x=0.00", Do("click Play"));
        Do("left 40", "escape");
        Assert.StartsWith("play=Resume brains=2 ", Do("click Main Menu"));
    }

    [Fact]
    public void ClearErasesTheSavedGame()
    {
        Do("click Play", "left 40", "escape", "click Main Menu");
        Assert.StartsWith("play=NEW GAME brains=- ", Do("click Clear"));
        Assert.Contains("pieces=[notCollected,notCollected]", Do("click Play"));
    }

    [Fact]
    public void SettingsPanelSavesTheSliderAndShowsItAgain()
    {
        Assert.Contains("panel=settings slider=1 ", Do("click Settings"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("volume"));
        Do("slide volume 0.4");
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("volume"));
        Assert.Contains("panel=controls", Do("click Controls"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("panel=none", Do("click Close"));
        // Beginning again without clearing saved values shows the slider reading its stored 0.4
        // back.
        Game.Begin();
        Assert.Contains("panel=settings slider=0.4 ", Do("click Settings"));
    }

    [Fact]
    public void BackgroundVideoPlaysFromStreamingAssets()
    {
        // The stub player counts as playing only when a file exists at its url, so this also
        // checks that the video file sits under StreamingAssets.
        Assert.Matches("video=.*StreamingAssets.menu\\.mp4 playing=True", Do("wait 1"));
    }
}
