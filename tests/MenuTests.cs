using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new run of the game on "Main Menu" with nothing saved.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        PopUp.isPaused = false;
        Game.Begin();
    }

    protected static string Do(params string[] lines)
    {
        string status = null;
        foreach (string line in lines) status = Game.Do(line);
        return status;
    }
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
}
