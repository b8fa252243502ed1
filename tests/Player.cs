using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics and in one saved file: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's own scene as a player would, each test from a clean state.</summary>
public abstract class Player
{
    protected Game game;

    /// <summary>Commands that pass the stages from 15 on, which a launch can't resume.</summary>
    static readonly string[][] Solutions =
    {
        new[] { "back" },
        new[] { "type inputFieldLevel16 Eunitnoc", "press continueInLevels[16]" },
        new[] { "hold continueInLevels[17]", "wait 2", "release continueInLevels[17]", "press continueInLevels[17]" },
        new[] { "press arrayLevel18[3]", "press arrayLevel18[4]", "press arrayLevel18[5]", "press arrayLevel18[2]",
                "press arrayLevel18[0]", "press arrayLevel18[7]", "press arrayLevel18[1]", "press arrayLevel18[6]" },
        new[] { "type inputFieldLevel19 3151420914215", "press continueInLevels[19]" },
        new[] { "device FaceDown", "press continueInLevels[20]" },
        new[] { "tilt 0.1 -0.1 -1", "press continueInLevels[21]" },
    };

    /// <summary>A launch with only this stage saved (0: a first launch).</summary>
    protected void Launch(int savedLevel = 0)
    {
        PlayerPrefs.DeleteAll();
        if (savedLevel > 0)
        {
            PlayerPrefs.SetInt("level", savedLevel);
        }
        Restart();
    }

    /// <summary>Ends the game, saving as the player does on quit, and starts it again with statics new.</summary>
    protected void Restart()
    {
        PlayerPrefs.Save();
        ManageFunctions.level = 0;
        ManageFunctions.level8Sound = ManageFunctions.level11Time = false;
        ManageFunctions.level11Timer = 0f;
        Level4.rotated = Level20.facingDown = false;
        Level21.accel = default;
        Level21.vibration = true;
        MuteButton.colour13 = 0f;
        game = new Game();
    }

    /// <summary>The game showing stage n: resumed up to 15, played on from there.</summary>
    protected void At(int n)
    {
        Launch(n < 15 ? n : 15);
        for (int stage = 15; stage < n; stage++)
        {
            Do(Solutions[stage - 15]);
            Do("wait 1.1");
        }
        Assert.Equal(n, ManageFunctions.level);
    }

    protected string Do(params string[] commands)
    {
        string said = "";
        foreach (var command in commands)
        {
            said += game.Run(command) + "\n";
        }
        return said;
    }

    /// <summary>Plays stage n's solution, then checks the advance: the next stage is saved at once and
    /// the button stops being usable; a second later the screens swap, the level goes up and the hint
    /// text is emptied.</summary>
    protected void Advances(int n, params string[] commands)
    {
        Text("hintText").text = "old hint";
        Do(commands);
        Assert.Equal(n + 1, PlayerPrefs.GetInt("level"));
        Assert.Equal(n, ManageFunctions.level);
        if (n != 18)
        {
            Assert.False(Usable("continueInLevels[" + n + "]"));
        }
        Do("wait 1.1");
        Assert.Equal(n + 1, ManageFunctions.level);
        Assert.False(Shown("continueInLevels[" + n + "]"));
        Assert.True(O(n == 14 ? "demoCanvas" : "continueInLevels[" + (n + 1) + "]").activeSelf);
        Assert.Equal("", Text("hintText").text);
    }

    /// <summary>The stage is still n and nothing is saved past it.</summary>
    protected static void Stays(int n)
    {
        Assert.Equal(n, ManageFunctions.level);
        Assert.Equal(n, PlayerPrefs.GetInt("level"));
    }

    protected static GameObject O(string name) => GameScene.Find(name);
    protected static bool Shown(string name) => O(name).activeInHierarchy;
    protected static bool Usable(string name) => O(name).GetComponent<Selectable>().interactable;
    protected static Text Text(string name) => O(name).GetComponent<Text>();
    protected static Color Colour(string name) => O(name).GetComponent<SpriteRenderer>().color;
    protected static string Icon() => O("musicButton").GetComponent<Image>().sprite.name;
    protected static float Volume() => O("music").GetComponent<AudioSource>().volume;
}
