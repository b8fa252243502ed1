/*
 * Runs the game from text commands and reports the screen as text. The constructor resets the
 * engine, builds a GameScene, plays one frame so every behaviour gets Awake and Start, and records
 * the first screen as the baseline. Run splits a line into a verb and arguments. Play acts on it
 * by changing the shared static Input, Screen or control state, or by firing handlers from the
 * scene's dictionaries, and then plays frames. Screenful then snapshots every object, and Changes
 * compares that snapshot with the `shown` field, so only new or changed lines come back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// The engine's part for a player at a console: starts the scene, plays a player's commands as
/// touches, typing and device motion, one frame each, and tells what changed on the screen.
/// </summary>
public class Game
{
    /// <summary>
    /// Seconds of game time per frame; wait divides by it, so `wait 1` plays 50 frames.
    /// </summary>
    public const float FrameLength = 0.02f;
    /// <summary>
    /// Printed at start-up and returned whole for any unknown verb, so it must list every case Play
    /// handles.
    /// </summary>
    public const string Commands = "commands: press NAME, hold NAME, release NAME, type NAME TEXT, slide NAME VALUE, touch N, drag DX DY, lift, "
        + "shake, tilt X Y Z, screen ORIENTATION, device ORIENTATION, back, wait SECONDS, look";

    public readonly GameScene scene;
    /// <summary>
    /// The last snapshot reported to the player, keyed by object name; Changes compares against it
    /// and both Look and Changes replace it.
    /// </summary>
    Dictionary<string, string> shown = new Dictionary<string, string>();

    /// <summary>Builds the scene on a fresh launch and starts it (Awake, Start).</summary>
    public Game()
    {
        // Must run before the scene is built: it clears the object list, coroutines, device state
        // and loaded prefs that the GameScene constructor then sets up afresh.
        Engine.NewScene();
        scene = new GameScene();
        // The first frame sends Awake and then Start to the active behaviours, so the scripts set
        // up the opening screen before anything is shown.
        Frames(1);
        // The result is thrown away; this only stores the baseline, so the first Run reports just
        // what that command changed.
        Changes();
    }

    /// <summary>Plays one command and returns what it says and what changed on the screen.</summary>
    public string Run(string line)
    {
        // A count of 3 keeps the verb and at most two arguments, and the last one holds the rest
        // of the line, spaces included: `type inputFieldLevel7 hello world` gives args
        // `inputFieldLevel7` and `hello world`.
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            // A blank line plays no frame and reports nothing.
            return "";
        }
        string said = Play(words[0], words.Skip(1).ToArray());
        // `look` lists the whole visible screen instead of the difference, and resets the baseline
        // as it does.
        string changes = words[0] == "look" ? Look() : Changes();
        // Play returns null when the command went through quietly. A message and changes are
        // joined on two lines; if nothing changed, only the message is returned.
        return said == null ? changes : changes == "" ? said : said + Environment.NewLine + changes;
    }

    string Play(string command, string[] args)
    {
        // Every word of every argument is parsed, and a word that is not a number becomes NaN, so
        // each case checks for NaN itself. `tilt 0 -1 0` gives args `0` and `-1 0`, which become
        // the numbers 0, -1, 0. The invariant culture means a decimal point is always `.`.
        var numbers = args.SelectMany(a => a.Split(' ')).Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
        switch (command)
        {
            case "press":
                // A tap fires down, up and click in that order within one frame, so a control with
                // hold handlers gets a hold that lasts no frames.
                return Use(command, args, o => { Call(scene.down, o); Call(scene.up, o); Call(scene.click, o); });
            case "hold":
                // Only the down handler runs; the matching up and click wait for `release`, and
                // frames played in between with `wait` count as holding.
                return Use(command, args, o => Call(scene.down, o));
            case "release":
                return Use(command, args, o => { Call(scene.up, o); Call(scene.click, o); });
            case "type":
            case "slide":
                // Both type and slide need exactly a name and one value; with any other count o
                // stays null and the usage text is returned.
                var o = args.Length == 2 ? GameScene.Find(args[0]) : null;
                if (o == null)
                {
                    return args.Length == 2 ? "there is no " + args[0] : "usage: " + command + " NAME " + (command == "type" ? "TEXT" : "VALUE");
                }
                if (!o.activeInHierarchy)
                {
                    return args[0] + " is not showing";
                }
                if (command == "type")
                {
                    var field = o.GetComponent<InputField>();
                    // A field that is missing, disabled or not interactable refuses the text, and
                    // no handler runs.
                    if (field == null || !field.enabled || !field.interactable)
                    {
                        return args[0] + " can't be typed in";
                    }
                    // The text is set first and then the end-edit handler fires, as when a player
                    // finishes typing; in the scene only creditsLevel9 has such a handler.
                    field.text = args[1];
                    Call(scene.endEdit, o);
                }
                else
                {
                    var slider = o.GetComponent<Slider>();
                    // With two arguments there are at least two numbers, so numbers[1] is the
                    // first word of the value: `slide sliderMusic 0.5` reads 0.5.
                    if (slider == null || float.IsNaN(numbers[1]))
                    {
                        return args[0] + " can't slide to " + args[1];
                    }
                    // Values are forced into the 0 to 1 range: 1.5 sets 1 and -2 sets 0. The
                    // valueChanged handler then fires.
                    slider.value = Math.Clamp(numbers[1], 0f, 1f);
                    Call(scene.valueChanged, o);
                }
                Frames(1);
                return null;
            case "touch":
                // Written as `!(x >= 1)` so that NaN is refused too; a fraction is cut by the
                // cast, so `touch 2.7` puts down 2 fingers.
                if (numbers.Length != 1 || !(numbers[0] >= 1))
                {
                    return "usage: touch N";
                }
                // Replaces any fingers already down. Finger i starts at (640 + 40i, 360) in the
                // Began phase, so `touch 3` puts fingers at x 640, 680 and 720.
                Input.touches = Enumerable.Range(0, (int)numbers[0])
                    .Select(i => new Touch { position = new Vector2(640f + 40f * i, 360f), phase = TouchPhase.Began }).ToArray();
                Frames(1);
                return null;
            case "drag":
                // Only the first finger moves; the message tells a missing finger apart from bad
                // numbers.
                if (Input.touchCount == 0 || numbers.Length != 2 || numbers.Any(float.IsNaN))
                {
                    return Input.touchCount == 0 ? "no finger is down" : "usage: drag DX DY";
                }
                // Writes the array element in place, so the scripts see the moved position as
                // Moved during the next frame.
                Input.touches[0].position = new Vector2(Input.touches[0].position.x + numbers[0], Input.touches[0].position.y + numbers[1]);
                Input.touches[0].phase = TouchPhase.Moved;
                Frames(1);
                return null;
            case "lift":
                // Each finger is Ended for exactly one frame; Frames then drops it from the array.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Input.touches[i].phase = TouchPhase.Ended;
                }
                Frames(1);
                return null;
            case "shake":
                // The jolt lasts one frame, and the earlier reading is put back afterwards so a
                // tilt set before survives a shake.
                var still = Input.acceleration;
                Input.acceleration = new Vector3(3f, 1f, -1f);
                Frames(1);
                Input.acceleration = still;
                return null;
            case "tilt":
                if (numbers.Length != 3 || numbers.Any(float.IsNaN))
                {
                    return "usage: tilt X Y Z (in g)";
                }
                // Unlike shake, a tilt stays until the next tilt or shake.
                Input.acceleration = new Vector3(numbers[0], numbers[1], numbers[2]);
                Frames(1);
                return null;
            case "screen":
                // Enum.TryParse without ignoreCase: the name must match the enum's casing, as in
                // `screen Portrait`.
                if (args.Length != 1 || !Enum.TryParse(args[0], out ScreenOrientation screen))
                {
                    return "usage: screen " + string.Join("|", Enum.GetNames<ScreenOrientation>());
                }
                Screen.orientation = screen;
                Frames(1);
                return null;
            case "device":
                if (args.Length != 1 || !Enum.TryParse(args[0], out DeviceOrientation device))
                {
                    return "usage: device " + string.Join("|", Enum.GetNames<DeviceOrientation>());
                }
                Input.deviceOrientation = device;
                Frames(1);
                return null;
            case "back":
                // Escape is held for exactly one frame, so a script polling GetKey sees it once.
                Input.keysHeld.Add(KeyCode.Escape);
                Frames(1);
                Input.keysHeld.Remove(KeyCode.Escape);
                return null;
            case "wait":
                // Zero is allowed and plays no frames; negative numbers and NaN are refused.
                if (numbers.Length != 1 || !(numbers[0] >= 0))
                {
                    return "usage: wait SECONDS";
                }
                // The frame count is rounded: `wait 1` gives 50 frames, and `wait 0.01` gives 0.5,
                // which Math.Round takes to the even number, 0.
                Frames((int)Math.Round(numbers[0] / FrameLength));
                return null;
            case "look":
                // One frame passes before Run lists the screen.
                Frames(1);
                return null;
            default:
                return "unknown command; " + Commands;
        }
    }

    /// <summary>A finger on a control: nothing happens when it is not showing, is covered by the fade or
    /// can't be used.</summary>
    string Use(string command, string[] args, Action<GameObject> act)
    {
        // Takes exactly one argument, the control's name.
        var o = args.Length == 1 ? GameScene.Find(args[0]) : null;
        if (o == null)
        {
            return args.Length == 1 ? "there is no " + args[0] : "usage: " + command + " NAME";
        }
        var button = o.GetComponent<Button>();
        // blackTransaction is the full-screen fade object the scene builds. While it is active and
        // its image catches raycasts, it blocks every control.
        var fade = GameScene.Find("blackTransaction");
        // The checks run in order and the first one that matches gives the refusal. Only Button
        // components are checked for enabled and interactable here; a control with no Button
        // passes that check.
        string refused = !o.activeInHierarchy ? " is not showing"
            : fade.activeInHierarchy && fade.GetComponent<Image>().raycastTarget ? " is under the fade"
            : button != null && (!button.enabled || !button.interactable) ? " can't be used" : null;
        if (refused == null)
        {
            act(o);
        }
        // The frame is played even when the touch is refused, so game time still moves on.
        Frames(1);
        return refused == null ? null : args[0] + refused + "; nothing happens";
    }

    /// <summary>
    /// A control with no entry in that dictionary does nothing, so pressing a plain label only
    /// plays the frame.
    /// </summary>
    static void Call(Dictionary<GameObject, Action> handlers, GameObject o)
    {
        if (handlers.TryGetValue(o, out var handler))
        {
            handler();
        }
    }

    /// <summary>Plays frames; a finger that went down or moved stays where it is, one that left is gone.</summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(FrameLength);
            // After each frame, fingers that ended or were cancelled are removed and the rest
            // become Stationary. Began and Moved therefore last exactly one frame: after `touch
            // 1`, the finger is Began for one frame and then Stationary until `lift`.
            Input.touches = Input.touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray();
        }
    }

    /// <summary>Everything on the screen, one line a thing.</summary>
    public string Look()
    {
        // Replacing the baseline here means the next command reports only what changes after this
        // listing.
        shown = Screenful();
        // Hidden objects are left out of the listing but kept in the baseline, so showing one
        // later is reported as a change.
        return string.Join(Environment.NewLine, shown.Where(p => p.Value != "hidden").Select(p => p.Key + ": " + p.Value));
    }

    /// <summary>What changed on the screen since it was last told.</summary>
    public string Changes()
    {
        var now = Screenful();
        // Reports keys that are new or whose text differs. An object that becomes inactive is
        // reported as `hidden`.
        var changed = now.Where(p => !shown.TryGetValue(p.Key, out var before) || before != p.Value).Select(p => p.Key + ": " + p.Value).ToList();
        shown = now;
        return string.Join(Environment.NewLine, changed);
    }

    static Dictionary<string, string> Screenful()
    {
        // Two entries that are not objects come first, so an object named `stage` or `device` is
        // listed with a copy number.
        var screen = new Dictionary<string, string>
        {
            ["stage"] = ManageFunctions.level.ToString(),
            ["device"] = "vibrated " + Handheld.vibrations + " times" + (Application.openedURL == null ? "" : ", opened " + Application.openedURL)
                + ", " + Advertisement.shown + " ads shown" + (Application.hasQuit ? ", the game quit" : ""),
        };
        foreach (var o in Engine.Objects)
        {
            string key = o.name;
            // Repeated names get numbered in Engine.Objects order: three objects named `x` become
            // `x`, `x #2` and `x #3`.
            for (int copy = 2; screen.ContainsKey(key); copy++)
            {
                key = o.name + " #" + copy;
            }
            screen[key] = o.activeInHierarchy ? Describe(o) : "hidden";
        }
        return screen;
    }

    /// <summary>
    /// Collects a part for each component and transform property that differs from its default,
    /// joined with commas. An object with none of them is described as `shown`.
    /// </summary>
    static string Describe(GameObject o)
    {
        var parts = new List<string>();
        var text = o.GetComponent<Text>();
        if (text != null)
        {
            parts.Add("\"" + text.text + "\" " + Describe(text.color));
        }
        var image = o.GetComponent<Image>();
        if (image != null)
        {
            // The fill appears only when below 1, so buttonLevel6, which starts empty, shows `fill
            // 0`.
            parts.Add("image " + Describe(image.color) + (image.sprite == null ? "" : " " + image.sprite.name) + (image.fillAmount < 1f ? " fill " + F(image.fillAmount) : ""));
        }
        var sprite = o.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            parts.Add(Describe(sprite.color));
        }
        var control = o.GetComponent<Selectable>();
        if (control != null)
        {
            // Buttons and input fields count here, since Control<T> requires them to be
            // Selectables.
            parts.Add(control.enabled && control.interactable ? "usable" : "not usable");
        }
        var field = o.GetComponent<InputField>();
        if (field != null)
        {
            parts.Add("holds \"" + field.text + "\"");
        }
        var slider = o.GetComponent<Slider>();
        if (slider != null)
        {
            parts.Add("value " + F(slider.value));
        }
        var audio = o.GetComponent<AudioSource>();
        // Every control built by Control<T> carries both an Image and a click AudioSource;
        // skipping objects with an image hides those click sounds while keeping the volume of
        // music and failSound.
        if (audio != null && image == null)
        {
            parts.Add("volume " + F(audio.volume));
        }
        var animation = o.GetComponent<Animation>();
        // Shown only once the animation has been played at least once.
        if (animation != null && animation.plays > 0)
        {
            parts.Add("played " + animation.playing + " (" + animation.plays + " plays)");
        }
        var t = o.transform;
        // Only x and y are compared, and only a position away from the origin is listed.
        if (t.position.x != 0f || t.position.y != 0f)
        {
            parts.Add("at " + (Vector2)t.position);
        }
        if (t.eulerAngles.z != 0f)
        {
            parts.Add("rotated " + F(t.eulerAngles.z));
        }
        // Only x is printed, as scaling is taken to be uniform; continueInLevels[17] starts as
        // `scale 0.3`.
        if (t.localScale.x != 1f || t.localScale.y != 1f)
        {
            parts.Add("scale " + F(t.localScale.x));
        }
        return parts.Count == 0 ? "shown" : string.Join(", ", parts);
    }

    /// <summary>
    /// The components are compared exactly, so only opaque pure white or black get a name; every
    /// other colour, including transparent black, prints through Color.ToString.
    /// </summary>
    static string Describe(Color c) =>
        c.r == 1f && c.g == 1f && c.b == 1f && c.a == 1f ? "white" : c.r == 0f && c.g == 0f && c.b == 0f && c.a == 1f ? "black" : c.ToString();

    /// <summary>
    /// Up to two decimals, with a point whatever the culture: 0.333 gives `0.33` and 1 gives `1`.
    /// </summary>
    static string F(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
}
