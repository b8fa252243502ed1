/*
 * Xunit facts that start the game through Player's Launch or At, drive it with text commands
 * through Do, and then read the scene by object name, the saved PlayerPrefs keys and the statics
 * that Restart resets. Launch clears the save while Restart keeps it, so a Restart in mid-fact
 * checks what survives a relaunch.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs around the stages in ../shared/JOBS.md, then the rules they rest on.</summary>
public class Around : Player
{
    [Fact]
    public void LaunchAndResume()
    {
        Launch();
        Assert.True(Shown("continueInLevels[0]"));
        // The press saves level 1, which Restart keeps, so the new game is expected to resume at
        // stage 1.
        Do("press continueInLevels[0]");
        Restart();
        Assert.Equal(1, ManageFunctions.level);
        Assert.True(Shown("continueInLevels[1]") && !Shown("continueInLevels[0]"));
    }

    [Fact]
    public void HintsAfterAnAd()
    {
        Launch(2);
        Do("press hintButton");
        Assert.True(Shown("hintCanvas"));
        Do("press yesButton");
        Assert.False(Shown("hintCanvas"));
        Assert.Equal(1, Advertisement.shown);
        // The hint text is still empty 1.9 s after accepting and filled by 2.1 s, which bounds its
        // delay between the two.
        Do("wait 1.9");
        Assert.Equal("", Text("hintText").text);
        Do("wait 0.2");
        Assert.Equal("Multi-touch.", Text("hintText").text);
        // Declining closes the canvas too, and the count staying at 1 shows that no second ad ran.
        Do("press hintButton", "press noButton", "wait 2.1");
        Assert.False(Shown("hintCanvas"));
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void Credits()
    {
        Launch();
        Do("press credits");
        Assert.True(Shown("creditsCanvas"));
        Do("press credits");
        Assert.False(Shown("creditsCanvas"));
    }

    [Fact]
    public void RatePrompt()
    {
        Launch(8);
        // The music press and the continue press solve stage 8, and the 1.1 s wait lets the
        // advance bring up the rate canvas.
        Do("press musicButton", "press continueInLevels[8]", "wait 1.1", "press RateNow");
        Assert.Contains("store/apps", Application.openedURL);
        Assert.Equal("Thank you!", Text("RateNow label").text);
        // After RateContinue the canvas is still up at 0.4 s and gone by 0.6 s.
        Do("press RemindMeLater", "press RateContinue", "wait 0.4");
        Assert.Equal("You should know by now...", Text("RemindMeLater label").text);
        Assert.True(Shown("rateCanvas"));
        Do("wait 0.2");
        Assert.False(Shown("rateCanvas"));
    }

    [Fact]
    public void MusicOnAndOff()
    {
        Launch();
        // A mute is saved, so it survives Restart; unmuting with no saved slider value gives 0.5.
        Do("press musicButton");
        Assert.Equal((0f, "speakerIcon[1]"), (Volume(), Icon()));
        Restart();
        Assert.Equal((0f, "speakerIcon[1]"), (Volume(), Icon()));
        Do("press musicButton");
        Assert.Equal((0.5f, "speakerIcon[0]"), (Volume(), Icon()));
    }

    [Fact]
    public void MusicVolume()
    {
        Launch();
        // Holding the music button for 1.1 s is expected to show the slider, and sliding sets the
        // volume and saves it under sliderValue.
        Do("hold musicButton", "wait 1.1", "release musicButton", "wait 0.5", "slide sliderMusic 0.3");
        Assert.Equal((0.3f, 0.3f), (Volume(), PlayerPrefs.GetFloat("sliderValue", 0f)));
        // This press hides the slider and saves musicOn as 0, while the volume is expected to stay
        // at 0.3.
        Do("press musicButton");
        Assert.False(Shown("sliderMusic"));
        Assert.Equal((0.3f, 0), (Volume(), PlayerPrefs.GetInt("musicOn")));
        // Muted, the slider is still saved, and unmuting plays at it.
        Do("press musicButton", "hold musicButton", "wait 1.1", "release musicButton", "slide sliderMusic 0.7");
        Assert.Equal((0f, 0.7f), (Volume(), PlayerPrefs.GetFloat("sliderValue", 0f)));
        Do("press musicButton", "press musicButton");
        Assert.Equal(0.7f, Volume());
    }

    [Fact]
    public void ResetProgress()
    {
        Launch(15);
        // The first press only asks; the second saves level 0, so the relaunch shows stage 0.
        Do("press resetProgress");
        Assert.Equal("Are you sure?", Text("resetProgress label").text);
        Do("press resetProgress");
        Assert.Equal(("Close your app.", 0), (Text("resetProgress label").text, PlayerPrefs.GetInt("level")));
        Restart();
        Assert.True(Shown("continueInLevels[0]") && !Shown("demoCanvas"));
    }

    [Fact]
    public void Premium()
    {
        Launch(15);
        Do("press premiumVersion");
        Assert.Equal("Not yet ready.", Text("premiumVersion label").text);
    }

    [Fact]
    public void Quit()
    {
        Launch(3);
        Do("look");
        Assert.False(Application.hasQuit);
        // Here back quits the app; at stage 15 the same command advances instead.
        Do("back");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void TouchHighlight()
    {
        Launch();
        var highlight = O("visualTouch").transform;
        Do("touch 1");
        Assert.True(Shown("lightCanvas"));
        Assert.Single(Engine.Objects, o => o.name == "visualTouch(Clone)" && o.transform.parent == O("lightCanvas").transform);
        Assert.Equal((640f, 360f, 0.4f), (highlight.position.x, highlight.position.y, highlight.localScale.x));
        // One drag of (10, 10) moves the highlight as much and scales it from 0.4 to 0.41; at that
        // step sixty more drags would pass 1, where the scale is expected to be held.
        Do("drag 10 10");
        Assert.Equal((650f, 370f, 0.41f), (highlight.position.x, highlight.position.y, highlight.localScale.x));
        Do(Enumerable.Repeat("drag 1 1", 60).ToArray());
        Assert.Equal(1f, highlight.localScale.x);
        Do("lift");
        Assert.False(Shown("lightCanvas") || O("visualTouch").activeSelf);
        Assert.Equal(0f, highlight.localScale.x);
        // The next touch shows the highlight again, and its one copy, the last one gone.
        Do("touch 1");
        Assert.True(Shown("visualTouch"));
        Assert.True(Assert.Single(Engine.Objects, o => o.name == "visualTouch(Clone)").activeInHierarchy);
    }

    [Fact]
    public void FadeOverlay()
    {
        Launch();
        var fade = O("blackTransaction").GetComponent<Image>();
        // An alpha just above zero is expected to make the fade block presses, reported as "under
        // the fade".
        fade.color = new Color(0f, 0f, 0f, 0.01f);
        Do("look");
        Assert.True(fade.raycastTarget);
        Assert.Contains("under the fade", Do("press continueInLevels[0]"));
        fade.color = new Color(0f, 0f, 0f, 0f);
        Do("look");
        Assert.False(fade.raycastTarget);
    }

    [Fact]
    public void LaunchRestoresWhatTheSavedStageNeeds()
    {
        Launch(8);
        Assert.Equal("speakerIconLevel8[1]", Icon());
        Launch(9);
        Assert.True(Shown("creditsLevel9") && !Shown("credits") && !O("credits").GetComponent<Button>().enabled);
        Launch(10);
        Assert.Equal(new Color(1f, 1f, 1f, 1f), Colour("background"));
        Assert.True(Shown("whiteToBlack"));
        Launch(11);
        Assert.True(ManageFunctions.level11Time);
        Launch(12);
        Assert.True(Shown("fakeButtonLevel12"));
        Launch(13);
        Assert.Equal(0f, O("sliderMusic").GetComponent<Slider>().value);
        Assert.Equal(new Color(0f, 0f, 0f, 1f), Colour("background"));
        // A saved 16 still resumes on the demo canvas, as launches resume only up to stage 15.
        Launch(16);
        Assert.True(Shown("demoCanvas") && !Shown("continueInLevels[16]"));
    }

    [Fact]
    public void Stage18TakesEitherNFirst()
    {
        // Player's stage 18 solution with the presses of [5] and [7] swapped; both orders are
        // expected to advance.
        At(18);
        Advances(18, "press arrayLevel18[3]", "press arrayLevel18[4]", "press arrayLevel18[7]", "press arrayLevel18[2]",
            "press arrayLevel18[0]", "press arrayLevel18[5]", "press arrayLevel18[1]", "press arrayLevel18[6]");
    }

    [Fact]
    public void Stage11CountdownRestartsOnAnyTouch()
    {
        Launch(11);
        // The presses come in pairs that undo each other, so each starts from the same screen; the
        // name labels a failing assertion.
        foreach (var press in new[] { "musicButton", "musicButton", "credits", "credits", "hintButton", "yesButton", "hintButton", "noButton" })
        {
            // Starting from 9, a timer under 0.1 after the press shows that the press restarted
            // the countdown.
            ManageFunctions.level11Timer = 9f;
            Do("press " + press);
            Assert.True(ManageFunctions.level11Timer < 0.1f, press);
        }
    }
}
