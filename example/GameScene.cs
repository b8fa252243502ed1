/*
 * Builds the whole scene in code and wires it up. The constructor first sets the starting device
 * readings, then creates the objects through Make, Label and Control, sets the fields of the
 * behaviours on them, and fills five handler dictionaries keyed by GameObject, which Game fires
 * for press, hold, release, type and slide. Some objects are fetched back by name with Find, so an
 * object must be created before it is looked up, and names it is found by must stay unique. The
 * handlers are bound to the manager and other behaviours, so those must exist before the
 * dictionaries are filled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the Unity player would load it: every object that the scripts'
/// fields point at, named after the field that holds it, and each control wired to what it calls, as
/// the scene's events are in Unity. Art and sounds are blank placeholders.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Fired when a finger goes down on the key object; Game's hold and press use it.
    /// </summary>
    public readonly Dictionary<GameObject, Action> down = new Dictionary<GameObject, Action>();
    public readonly Dictionary<GameObject, Action> up = new Dictionary<GameObject, Action>();
    /// <summary>
    /// Fired after up by press and release; Control&lt;T&gt; and the wiring at the end of the
    /// constructor fill it.
    /// </summary>
    public readonly Dictionary<GameObject, Action> click = new Dictionary<GameObject, Action>();
    public readonly Dictionary<GameObject, Action> endEdit = new Dictionary<GameObject, Action>();
    public readonly Dictionary<GameObject, Action> valueChanged = new Dictionary<GameObject, Action>();
    public readonly ManageFunctions manager;

    /// <summary>
    /// Opaque, so Game.Describe prints these as `white` and `black`.
    /// </summary>
    static readonly Color White = new Color(1f, 1f, 1f, 1f), Black = new Color(0f, 0f, 0f, 1f);

    public GameScene()
    {
        // The device starts held upright in landscape.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Landscape on both screen and device, with one g along negative x, until `screen`,
        // `device` or `tilt` change them.
        Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
        Input.acceleration = new Vector3(-1f, 0f, 0f);

        var mainCamera = Make("Main Camera");
        mainCamera.AddComponent<Camera>();
        var background = Make("background");
        background.AddComponent<SpriteRenderer>().color = Black;
        var music = Make("music").AddComponent<AudioSource>();
        var failSound = Make("failSound").AddComponent<AudioSource>();
        // The Swipe behaviour is given to Level10 further down.
        var swipe = Make("Swipe").AddComponent<Swipe>();

        // Created without a click handler, as its down, up and click handlers belong to the mute
        // behaviour made later and are added at the end.
        var musicButton = Control<Button>("musicButton", null, null);
        // Starts inactive and is a bare slider without the image and click sound that Control<T>
        // adds.
        var sliderMusic = Make("sliderMusic", null, false);
        sliderMusic.AddComponent<Slider>();
        var hintButton = Control<Button>("hintButton", null, null);
        // The ad behaviour sits on the hint button, and the button's click goes to its
        // ShowAdCanvas.
        var playAd = hintButton.gameObject.AddComponent<PlayAd>();
        var hintText = Label("hintText", null, "");
        var credits = Control<Button>("credits", null, null);
        credits.gameObject.AddComponent<Text>().text = "Credits";
        var creditsLevel9 = Control<InputField>("creditsLevel9", null, null);
        // Hidden at launch, so Game refuses to type into it until something shows it.
        creditsLevel9.gameObject.SetActive(false);

        var creditsCanvas = Make("creditsCanvas", null, false);
        // darker and creditsBackground are later fetched back with Find for the manager, so no
        // other object may be named the same.
        Make("darker", creditsCanvas).AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.79f);
        Make("creditsBackground", creditsCanvas).AddComponent<Image>().color = Black;
        var credits2 = Label("credits2", creditsCanvas, "Credits");
        var creditsText = Label("creditsText", creditsCanvas, "");

        var hintCanvas = Make("hintCanvas", null, false);
        var watchAdText = Label("watchAdText", hintCanvas, "Watch an ad for a hint?");
        var yesButton = Control<Button>("yesButton", hintCanvas, null);
        var yesText = Label("yesText", yesButton.gameObject, "Yes");
        var noButton = Control<Button>("noButton", hintCanvas, null);
        var noText = Label("noText", noButton.gameObject, "No");

        var rateCanvas = Make("rateCanvas", null, false);
        // Three rate buttons, each named after the Rate method it calls and each with its own Rate
        // behaviour sharing the one rateCanvas.
        foreach (var (handler, text) in new[] { ("RateNow", "Rate now"), ("RemindMeLater", "Remind me later"), ("RateContinue", "Continue") })
        {
            var rate = Control<Button>(handler, rateCanvas, null).gameObject.AddComponent<Rate>();
            rate.rateCanvas = rateCanvas;
            Label(handler + " label", rate.gameObject, text);
            // The method is chosen by the button's name: RateNow gets RateNow, RemindMeLater gets
            // RemindMeLater, and the third gets RateContinue.
            click[rate.gameObject] = handler == "RateNow" ? rate.RateNow : handler == "RemindMeLater" ? rate.RemindMeLater : rate.RateContinue;
        }

        var lightCanvas = Make("lightCanvas", null, false);
        var visualTouch = Make("visualTouch", lightCanvas);
        visualTouch.AddComponent<Image>();
        // Starts at zero width and height, so Describe lists it as `scale 0`.
        visualTouch.transform.localScale = new Vector3(0f, 0f, 1f);
        var visualInput = Make("VisualInput").AddComponent<VisualInput>();
        visualInput.visualTouch = visualTouch;
        visualInput.lightCanvas = lightCanvas;
        visualInput.lightCanvasTransform = lightCanvas.transform;

        var lightLevel3 = Make("lightLevel3", null, false);
        lightLevel3.AddComponent<Image>();
        var fakeButtonLevel12 = Control<Button>("fakeButtonLevel12", null, null).gameObject;
        fakeButtonLevel12.AddComponent<Animation>();
        fakeButtonLevel12.SetActive(false);
        var whiteToBlack = Make("whiteToBlack", null, false);
        whiteToBlack.AddComponent<Image>();
        // Placed 300 up from its anchor at launch.
        whiteToBlack.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 300f);
        var blackTransaction = Make("blackTransaction");
        // Active from the start with a fully transparent image; while it stays active with its
        // raycast target on, Game.Use refuses every control.
        blackTransaction.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
        blackTransaction.AddComponent<Animation>();
        blackTransaction.AddComponent<Transaction>();

        var demoCanvas = Make("demoCanvas", null, false);
        var premiumVersion = Control<Button>("premiumVersion", demoCanvas, null).gameObject;
        Label("premiumVersion label", premiumVersion, "Premium version");
        var resetProgress = Control<Button>("resetProgress", demoCanvas, null).gameObject;
        Label("resetProgress label", resetProgress, "Reset progress");

        // The stage screens: each the stage's button, its label first among its children.
        var continueInLevels = new GameObject[25];
        // Builds the 25 stage screens, all inactive. Screen 14 is placed under creditsCanvas and
        // the rest at the root. Each screen's label is its first child, so it is made right after
        // the screen.
        for (int n = 0; n < continueInLevels.Length; n++)
        {
            continueInLevels[n] = Control<Button>("continueInLevels[" + n + "]", n == 14 ? creditsCanvas : null, null).gameObject;
            continueInLevels[n].SetActive(false);
            // Only screen 1's label has its own name, which the manager looks up by Find; the
            // others are continueButtonText followed by the number.
            string label = n == 1 ? "level1Text" : "continueButtonText" + n;
            // Screen 0 reads Start, screen 20 starts blank and the rest read Continue; only screen
            // 1's label is black, the others white.
            Label(label, continueInLevels[n], n == 0 ? "Start" : n == 20 ? "" : "Continue").color = n == 1 ? Black : White;
        }
        var startPuzzle = continueInLevels[0].AddComponent<StartPuzzle>();
        startPuzzle.startButton = continueInLevels[0].GetComponent<Button>();
        continueInLevels[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 300f);
        // Screens 3 and 10 start not interactable; their buttons go to PlayAd and Level10.
        continueInLevels[3].GetComponent<Button>().interactable = false;
        // Find works here only because the loop above already made this label; the same holds for
        // continueButtonText20.
        continueInLevels[4].AddComponent<Level4>().continueButtonText4 = Find("continueButtonText4");
        var buttonLevel6 = Make("buttonLevel6", continueInLevels[6]);
        // Starts empty, so Describe shows `fill 0`.
        buttonLevel6.AddComponent<Image>().fillAmount = 0f;
        var inputFieldLevel7 = Control<InputField>("inputFieldLevel7", continueInLevels[7], null);
        var inputFieldLevel9 = Control<InputField>("inputFieldLevel9", continueInLevels[9], null).gameObject;
        inputFieldLevel9.SetActive(false);
        continueInLevels[10].GetComponent<Button>().interactable = false;
        var inputFieldLevel16 = Control<InputField>("inputFieldLevel16", continueInLevels[16], null);
        // Screen 17 starts at 30 percent size.
        continueInLevels[17].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        var inputFieldLevel19 = Control<InputField>("inputFieldLevel19", continueInLevels[19], null);
        continueInLevels[20].AddComponent<Level20>().continueButtonText20 = Find("continueButtonText20");
        continueInLevels[21].AddComponent<Level21>();
        var level21X = Label("level21X", continueInLevels[21], "X : 0.00");
        var level21Y = Label("level21Y", continueInLevels[21], "Y : 0.00");

        // Level10 lives on the whiteToBlack object and reads its image, the Swipe, and the music,
        // hint and credits buttons.
        var level10 = whiteToBlack.AddComponent<Level10>();
        level10.swipeControls = swipe;
        level10.whiteAndBlack = whiteToBlack.GetComponent<Image>();
        level10.buttonLevel10 = continueInLevels[10].GetComponent<Button>();
        level10.musicButton = musicButton;
        level10.hintButton = hintButton;
        level10.creditsButton = credits;

        var mute = mainCamera.AddComponent<MuteButton>();
        // Placeholder clips and sprites are named so that image sprite names in Describe tell them
        // apart.
        mute.musicButtonSwitch1 = new AudioClip { name = "musicButtonSwitch1" };
        mute.musicButtonSwitch2 = new AudioClip { name = "musicButtonSwitch2" };
        mute.musicButton = musicButton;
        mute.music = music;
        mute.sliderMusic = sliderMusic;
        mute.speakerIcon = new[] { new Sprite { name = "speakerIcon[0]" }, new Sprite { name = "speakerIcon[1]" } };
        mute.speakerIconLevel8 = new[] { new Sprite { name = "speakerIconLevel8[0]" }, new Sprite { name = "speakerIconLevel8[1]" } };
        mute.background = background;

        playAd.hintText = hintText;
        playAd.hintCanvas = hintCanvas;
        playAd.lightLevel3 = lightLevel3;
        playAd.buttonLevel3 = continueInLevels[3].GetComponent<Button>();
        playAd.hintButton = hintButton.gameObject;

        // Kept both in the field, for Game, and in a local, for the wiring below.
        var manager = this.manager = Make("ManageFunctions").AddComponent<ManageFunctions>();
        manager.gameObject.AddComponent<AudioSource>();
        manager.background = background;
        manager.startButton = continueInLevels[0];
        manager.rateCanvas = rateCanvas;
        manager.creditsCanvas = creditsCanvas;
        manager.creditsText = creditsText;
        manager.blackTransaction = blackTransaction;
        manager.continueInLevels = continueInLevels;
        manager.hintText = hintText;
        manager.hintButton = hintButton.gameObject;
        manager.yesButton = yesButton;
        manager.noButton = noButton;
        manager.watchAdText = watchAdText;
        manager.yesText = yesText;
        manager.noText = noText;
        manager.level1Text = Find("level1Text").GetComponent<Text>();
        manager.lightLevel3 = lightLevel3;
        manager.buttonLevel6 = buttonLevel6;
        manager.inputFieldLevel7 = inputFieldLevel7;
        manager.musicButton = musicButton;
        manager.inputFieldLevel9 = inputFieldLevel9;
        manager.creditsLevel9 = creditsLevel9.gameObject;
        manager.darker = Find("darker");
        manager.credits = credits.gameObject;
        manager.credits2 = credits2.gameObject;
        manager.creditsBackground = Find("creditsBackground");
        manager.whiteToBlack = whiteToBlack;
        manager.fakeButtonLevel12 = fakeButtonLevel12;
        manager.failSound = failSound;
        manager.sliderMusic = sliderMusic;
        manager.inputFieldLevel16 = inputFieldLevel16;
        manager.inputFieldLevel19 = inputFieldLevel19;
        manager.level21X = level21X;
        manager.level21Y = level21Y;
        manager.demoCanvas = demoCanvas;
        manager.premiumVersion = premiumVersion;
        manager.resetProgress = resetProgress;

        // Stage 18: the letters of CONTINUE, in the order the handlers use them, then the refresh button.
        Action[] letterHandlers = { manager.DisappearLevel18I, manager.DisappearLevel18U, manager.DisappearLevel18T, manager.DisappearLevel18C,
            manager.DisappearLevel18O, manager.DisappearLevel18N1, manager.DisappearLevel18E, manager.DisappearLevel18N2 };
        // Stage 18's eight letter buttons sit under screen 18, each with its click sent straight
        // to the matching letter handler through Control<T>.
        manager.arrayLevel18 = new GameObject[letterHandlers.Length];
        for (int i = 0; i < letterHandlers.Length; i++)
        {
            manager.arrayLevel18[i] = Control<Button>("arrayLevel18[" + i + "]", continueInLevels[18], letterHandlers[i]).gameObject;
            // The letter at index i matches handler i, so the buttons read I, U, T, C, O, N, E, N.
            manager.arrayLevel18[i].AddComponent<Text>().text = "IUTCONEN"[i].ToString();
        }
        // The refresh button takes its click handler from Control<T>, and its label is made as its
        // child.
        Label("RefreshLevel18 label", Control<Button>("RefreshLevel18", continueInLevels[18], manager.RefreshLevel18).gameObject, "Refresh");

        // Indexed by stage screen: 23 entries for screens 0 to 22. Screens 6, 17 and 18 are null
        // because they act on down and up or through their letters; screens 23 and 24 get no
        // click.
        Action[] continueHandlers = { manager.StartGame, manager.ContinueGame1, manager.ContinueGame2, manager.ContinueLevel3,
            manager.ContinueLevel4, manager.ContinueLevel5, null, manager.ContinueLevel7, manager.ContinueLevel8, manager.ContinueLevel9,
            manager.ContinueLevel10, manager.ContinueLevel11, manager.ContinueLevel12, manager.ContinueLevel13, manager.ContinueLevel14,
            manager.ContinueLevel15, manager.ContinueLevel16, null, null, manager.ContinueLevel19, manager.ContinueLevel20,
            manager.ContinueLevel21, manager.ContinueLevel22 };
        for (int n = 0; n < continueHandlers.Length; n++)
        {
            // Null entries are skipped, so those screens have no click handler and a press only
            // fires their down and up.
            if (continueHandlers[n] != null)
            {
                click[continueInLevels[n]] = continueHandlers[n];
            }
        }
        // Screens 6 and 17 act while held: down starts and up stops. With press the hold lasts no
        // frames, so `hold` then `wait` then `release` is needed.
        down[continueInLevels[6]] = manager.ContinueLevel6;
        up[continueInLevels[6]] = manager.StopLevel6;
        down[continueInLevels[17]] = manager.ContinueLevel17;
        up[continueInLevels[17]] = manager.StopLevel17;

        // The music button gets all three events: a hold, its release, and the click that follows.
        down[musicButton.gameObject] = mute.HoldMusicButton;
        up[musicButton.gameObject] = mute.StopHoldMusicButton;
        click[musicButton.gameObject] = mute.MusicButton;
        valueChanged[sliderMusic] = mute.OnMusicValueChange;
        // This is the only end-edit handler, so typing into the other input fields just changes
        // their text.
        endEdit[creditsLevel9.gameObject] = manager.CreditsLevel9;
        click[hintButton.gameObject] = playAd.ShowAdCanvas;
        click[yesButton.gameObject] = playAd.YesShowAd;
        click[noButton.gameObject] = playAd.NoAd;
        click[credits.gameObject] = manager.ShowCredits;
        click[fakeButtonLevel12] = manager.FakeButton;
        click[premiumVersion] = manager.Premium;
        click[resetProgress] = manager.ResetProgress;
    }

    /// <summary>The scene's object of that name, or null.</summary>
    public static GameObject Find(string name)
    {
        // Walks Engine.Objects in order and returns the first object with the name, so a repeated
        // name finds only the earliest.
        foreach (var o in Engine.Objects)
        {
            if (o.name == name)
            {
                return o;
            }
        }
        return null;
    }

    /// <summary>
    /// A null parent leaves the object at the root; passing false keeps the local transform instead
    /// of the world position. The active flag is set before the object is returned.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform, false);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// The label is a child object carrying only a Text.
    /// </summary>
    static Text Label(string name, GameObject parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A control with its image and click sound; a button's click goes to onClick.</summary>
    T Control<T>(string name, GameObject parent, Action onClick) where T : Selectable, new()
    {
        // Every control gets an Image and an AudioSource for its click sound before its
        // Selectable, and the click handler is stored only when one is given, so callers can wire
        // the click themselves later.
        var o = Make(name, parent);
        o.AddComponent<Image>();
        o.AddComponent<AudioSource>();
        if (onClick != null)
        {
            click[o] = onClick;
        }
        return o.AddComponent<T>();
    }
}
