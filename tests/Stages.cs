/*
 * Xunit facts, one for each stage, each reaching stage n through Launch or, from 15 on, through
 * At, which replays Player's solutions. Most first try wrong inputs and call Stays to check that
 * neither the level nor the save moved. They then hand the right inputs to Advances, which checks
 * the save, the swap after 1.1 s and the emptied hint text. Each ends with checks on what the next
 * stage needs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a stage of ../shared/JOBS.md, with the harmless mistake its row names.</summary>
public class Stages : Player
{
    [Fact]
    public void Stage0ShakeThenStart()
    {
        Launch();
        // Shaking is expected to lift the button to y 295, and within 1.2 s it comes back to
        // between -4 and 1.
        Do("shake");
        Assert.Equal(295f, O("continueInLevels[0]").transform.position.y);
        Do("wait 1.2");
        Assert.InRange(O("continueInLevels[0]").transform.position.y, -4f, 1f);
        // A second press is refused: it would save and advance again.
        Advances(0, "press continueInLevels[0]", "press continueInLevels[0]");
    }

    [Fact]
    public void Stage1TheInvisibleButton()
    {
        Launch(1);
        Advances(1, "press continueInLevels[1]");
        Assert.Equal(new Color(1f, 1f, 1f, 1f), Text("level1Text").color);
    }

    [Fact]
    public void Stage2TwoFingers()
    {
        Launch(2);
        // Presses with no touch or with one finger down are refused; with two fingers down, a
        // press advances.
        Do("press continueInLevels[2]", "touch 1", "press continueInLevels[2]", "lift");
        Stays(2);
        Advances(2, "touch 2", "press continueInLevels[2]", "lift");
    }

    [Fact]
    public void Stage3LightSwitch()
    {
        Launch(3);
        Assert.Contains("can't be used", Do("press continueInLevels[3]"));
        Do("press hintButton");
        // Each hint press toggles the light and, with it, whether the button can be used.
        Assert.True(Shown("lightLevel3") && Usable("continueInLevels[3]"));
        Do("press hintButton");
        Assert.False(Shown("lightLevel3") || Usable("continueInLevels[3]"));
        Do("press hintButton");
        Advances(3, "press continueInLevels[3]");
        Assert.False(Shown("lightLevel3"));
    }

    [Fact]
    public void Stage4UpsideDown()
    {
        Launch(4);
        Do("press continueInLevels[4]");
        Stays(4);
        Do("screen LandscapeRight", "screen LandscapeLeft", "screen LandscapeRight");
        // Turning right, left, right is expected to rotate the button text by 180 degrees.
        Assert.Equal(180f, O("continueButtonText4").transform.eulerAngles.z);
        Advances(4, "press continueInLevels[4]");
    }

    [Fact]
    public void Stage5FivePresses()
    {
        Launch(5);
        // Four presses keep the stage; the fifth advances.
        Do(Enumerable.Repeat("press continueInLevels[5]", 4).ToArray());
        Stays(5);
        Advances(5, "press continueInLevels[5]");
    }

    [Fact]
    public void Stage6Hold()
    {
        Launch(6);
        Do("hold continueInLevels[6]", "wait 0.9");
        // The expected values fit a fill that starts 1 s into a hold and takes 4 s: 0 at 0.9 s, (3
        // - 1) / 4 = 0.5 at 3 s, 0.25 at 2 s into a new hold, and 1 past 5 s, where the stub's
        // fillAmount clamps.
        Assert.Equal(0f, O("buttonLevel6").GetComponent<Image>().fillAmount);
        Do("wait 2.1");
        Assert.InRange(O("buttonLevel6").GetComponent<Image>().fillAmount, 0.49f, 0.52f);
        Do("release continueInLevels[6]", "hold continueInLevels[6]", "wait 2");
        Assert.InRange(O("buttonLevel6").GetComponent<Image>().fillAmount, 0.24f, 0.27f);
        Do("release continueInLevels[6]");
        Assert.Equal(0f, O("buttonLevel6").GetComponent<Image>().fillAmount);
        Advances(6, "hold continueInLevels[6]", "wait 5.1");
        Assert.Equal(1f, O("buttonLevel6").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void Stage7TypeIt()
    {
        Launch(7);
        // Neither "continue" nor "hello" is accepted; "I Continue" is, and the field then locks.
        Do("type inputFieldLevel7 continue", "press continueInLevels[7]", "type inputFieldLevel7 hello", "press continueInLevels[7]");
        Stays(7);
        Advances(7, "type inputFieldLevel7 I Continue", "press continueInLevels[7]");
        Assert.False(Usable("inputFieldLevel7"));
    }

    [Fact]
    public void Stage8AudioButton()
    {
        Launch(8);
        Assert.Equal("speakerIconLevel8[1]", Icon());
        // With the speaker sprite in its starting state the press is refused; each music press
        // flips the sprite, and an even count leaves the volume at 0.5.
        Do("press continueInLevels[8]");
        Stays(8);
        Do("press musicButton");
        Assert.Equal("speakerIconLevel8[0]", Icon());
        Do("press musicButton");
        Assert.Equal("speakerIconLevel8[1]", Icon());
        Assert.Equal(0.5f, Volume());
        // After an odd number of presses, the continue press advances and the rate canvas follows.
        Do("press musicButton");
        Advances(8, "press continueInLevels[8]");
        Assert.True(Shown("rateCanvas"));
    }

    [Fact]
    public void Stage9TheMissingE()
    {
        Launch(9);
        Assert.True(Shown("creditsLevel9") && !Shown("credits"));
        // Typing Credits shows the field, yet typing into it is refused until the credits text
        // reads Crdits; after that, lowercase continue is refused and Continue advances.
        Do("type creditsLevel9 Credits");
        Assert.True(Shown("inputFieldLevel9"));
        Assert.Contains("can't be typed in", Do("type inputFieldLevel9 Continue"));
        Do("type creditsLevel9 Crdits", "type inputFieldLevel9 continue", "press continueInLevels[9]");
        Stays(9);
        Advances(9, "type inputFieldLevel9 Continue", "press continueInLevels[9]");
        // The advance is expected to whiten the background, blacken the hint text and bring back
        // the credits button.
        Assert.Equal(new Color(1f, 1f, 1f, 1f), Colour("background"));
        Assert.Equal(new Color(0f, 0f, 0f, 1f), Text("hintText").color);
        Assert.True(Shown("whiteToBlack") && Shown("credits"));
    }

    [Fact]
    public void Stage10SwipeDown()
    {
        Launch(10);
        Assert.Contains("can't be used", Do("press continueInLevels[10]"));
        // A 300-unit drag across moves the overlay to y 300 and one downward moves it to y -5; the
        // other buttons stay unusable until the advance.
        Do("touch 1", "drag 300 0", "lift", "wait 2");
        Assert.Equal(300f, O("whiteToBlack").transform.position.y);
        Do("touch 1", "drag 0 -300", "lift", "wait 2");
        Assert.Equal(-5f, O("whiteToBlack").transform.position.y);
        Assert.False(Usable("musicButton") || Usable("hintButton") || Usable("credits"));
        Advances(10, "press continueInLevels[10]");
        Assert.Equal(new Color(0f, 0f, 0f, 1f), Colour("background"));
        Assert.True(Usable("musicButton") && Usable("hintButton") && Usable("credits"));
        Assert.False(Shown("whiteToBlack"));
    }

    [Fact]
    public void Stage11Patience()
    {
        Launch(11);
        // The early press at 9 s restarts the countdown: the label still reads Patience 9.5 s
        // after it and reads Continue by 10.1 s.
        Do("wait 9", "press continueInLevels[11]", "wait 9.5");
        Assert.Equal("Patience", Text("continueButtonText11").text);
        Stays(11);
        Do("wait 0.6");
        Assert.Equal("Continue", Text("continueButtonText11").text);
        Advances(11, "press continueInLevels[11]");
    }

    [Fact]
    public void Stage12FakeButton()
    {
        Launch(12);
        var animation = O("fakeButtonLevel12").GetComponent<Animation>();
        // The first four presses each play the first clip, and the fifth plays the second.
        Do(Enumerable.Repeat("press fakeButtonLevel12", 4).ToArray());
        Assert.Equal(("fakebuttonanim1", 4), (animation.playing, animation.plays));
        Do("press fakeButtonLevel12");
        Assert.Equal("fakebuttonanim2", animation.playing);
        Advances(12, "press continueInLevels[12]");
        Assert.False(Shown("fakeButtonLevel12"));
        Assert.Equal(0f, O("sliderMusic").GetComponent<Slider>().value);
    }

    [Fact]
    public void Stage13TheSlider()
    {
        Launch(13);
        // The background follows the slider: 0.5 gives a grey of 0.5 and a refused press, while 1
        // gives white, which advances.
        Do("hold musicButton", "wait 1.1", "release musicButton", "slide sliderMusic 0.5", "press continueInLevels[13]");
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), Colour("background"));
        Stays(13);
        Do("slide sliderMusic 1");
        Assert.Equal(new Color(1f, 1f, 1f, 1f), Colour("background"));
        Advances(13, "press continueInLevels[13]");
        Assert.Equal(new Color(0f, 0f, 0f, 1f), Colour("background"));
    }

    [Fact]
    public void Stage14InTheCredits()
    {
        Launch(14);
        // A press with the credits closed is refused; Advances opens them first.
        Assert.Contains("not showing", Do("press continueInLevels[14]"));
        Advances(14, "press credits", "press continueInLevels[14]");
        Assert.False(Shown("creditsCanvas"));
    }

    [Fact]
    public void Stage15TheDevicesBack()
    {
        At(15);
        Assert.True(Shown("demoCanvas"));
        Advances(15, "back");
        Assert.False(Application.hasQuit);
    }

    [Fact]
    public void Stage16InReverse()
    {
        At(16);
        // The word typed plainly is refused; the reversed text is accepted.
        Do("type inputFieldLevel16 Continue", "press continueInLevels[16]");
        Stays(16);
        Advances(16, "type inputFieldLevel16 Eunitnoc", "press continueInLevels[16]");
    }

    [Fact]
    public void Stage17HoldThePixels()
    {
        At(17);
        // A 1 s hold grows the button to about 1.3 and release drops it to 0.3, at which size a
        // press is refused; a 2 s hold leaves 2, compared to four places, and the press then
        // advances.
        Do("hold continueInLevels[17]", "wait 1");
        Assert.InRange(O("continueInLevels[17]").transform.localScale.x, 1.3f, 1.35f);
        Do("release continueInLevels[17]");
        Assert.Equal(0.3f, O("continueInLevels[17]").transform.localScale.x);
        Do("press continueInLevels[17]");
        Stays(17);
        Do("hold continueInLevels[17]", "wait 2", "release continueInLevels[17]");
        Assert.Equal(2f, O("continueInLevels[17]").transform.localScale.x, 4);
        Advances(17, "press continueInLevels[17]");
    }

    [Fact]
    public void Stage18TheWordsInOrder()
    {
        At(18);
        Do("press arrayLevel18[3]", "press arrayLevel18[2]");
        // A press out of order sets the letter count back to 0, while the pressed buttons stay
        // hidden until Refresh shows all eight again.
        Assert.Equal(0, game.scene.manager.level18Letters);
        Assert.False(Shown("arrayLevel18[3]") || Shown("arrayLevel18[2]"));
        Do("press RefreshLevel18");
        Assert.True(Enumerable.Range(0, 8).All(i => Shown("arrayLevel18[" + i + "]")));
        Advances(18, "press arrayLevel18[3]", "press arrayLevel18[4]", "press arrayLevel18[5]", "press arrayLevel18[2]",
            "press arrayLevel18[0]", "press arrayLevel18[7]", "press arrayLevel18[1]", "press arrayLevel18[6]");
    }

    [Fact]
    public void Stage19LettersAsNumbers()
    {
        At(19);
        // A code that differs only in its last digit is refused; after the right one, the field
        // locks.
        Do("type inputFieldLevel19 3151420914216", "press continueInLevels[19]");
        Stays(19);
        Advances(19, "type inputFieldLevel19 3151420914215", "press continueInLevels[19]");
        Assert.False(Usable("inputFieldLevel19"));
    }

    [Fact]
    public void Stage20FaceDown()
    {
        At(20);
        // Face up is refused; face down turns the label to CONTINUE.
        Do("device FaceUp", "press continueInLevels[20]");
        Stays(20);
        Do("device FaceDown");
        Assert.Equal("CONTINUE", Text("continueButtonText20").text);
        Advances(20, "press continueInLevels[20]");
    }

    [Fact]
    public void Stage21Calm()
    {
        At(21);
        var button = O("continueInLevels[21]").transform;
        float x = button.position.x;
        int vibrations = Handheld.vibrations;
        // Two looks move the button 10 units and back and vibrate twice, while the label reads
        // CALM.
        Do("look");
        Assert.Equal(10f, Mathf.Abs(button.position.x - x));
        Do("look");
        Assert.Equal(x, button.position.x);
        Assert.Equal(vibrations + 2, Handheld.vibrations);
        Assert.Equal("CALM", Text("continueButtonText21").text);
        // The last tilt before the press counts: y 0.3 is refused, and y -0.1 turns the label to
        // CONTINUE and shows X 1.00 and Y -1.00.
        Do("press continueInLevels[21]", "tilt 0.1 -0.1 -1", "tilt 0.1 0.3 -1", "press continueInLevels[21]");
        Stays(21);
        Do("tilt 0.1 -0.1 -1");
        Assert.Equal(("X : 1.00", "Y : -1.00", "CONTINUE"), (Text("level21X").text, Text("level21Y").text, Text("continueButtonText21").text));
        Advances(21, "press continueInLevels[21]");
    }

    [Fact]
    public void Stage22Vertical()
    {
        At(22);
        // With x and y kept the same, z 0.4 is refused and z 0.1 is accepted.
        Do("tilt 0.9 0.1 0.4", "press continueInLevels[22]");
        Stays(22);
        Advances(22, "tilt 0.9 0.1 0.1", "press continueInLevels[22]");
    }
}
