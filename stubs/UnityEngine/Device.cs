// Stand-in for the Unity engine, not the engine: the device. What it reports is set by the example (the
// player's commands) or a test; what it is asked to do leaves a trace for the example to show.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 acceleration;
        public static DeviceOrientation deviceOrientation;
        /// <summary>
        /// In this stub the array is settable and Game writes its elements in place. Unity's
        /// Input.touches is read-only and returns a copy.
        /// </summary>
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>(), mouseButtonsUp = new HashSet<int>(), mouseButtonsHeld = new HashSet<int>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => mouseButtonsUp.Contains(button);
        public static bool GetMouseButton(int button) => mouseButtonsHeld.Contains(button);
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);

        internal static void Reset()
        {
            acceleration = mousePosition = default;
            deviceOrientation = default;
            touches = new Touch[0];
            mouseButtonsDown.Clear();
            mouseButtonsUp.Clear();
            mouseButtonsHeld.Clear();
            keysHeld.Clear();
        }
    }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public static class Handheld
    {
        public static int vibrations;
        /// <summary>
        /// In this stub this only counts the call, where Unity vibrates the device.
        /// </summary>
        public static void Vibrate() => vibrations++;
    }

    public static class Application
    {
        public static string openedURL;
        public static bool hasQuit;
        public static void OpenURL(string url) => openedURL = url;
        /// <summary>
        /// In this stub this only sets a flag, which ends the console loop, where Unity's Quit
        /// closes the player.
        /// </summary>
        public static void Quit() => hasQuit = true;
    }

    /// <summary>Kept in memory, written to a file in the working directory by Save() and read from it on
    /// first use. A missing key reads as 0, or as the default given.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (var line in File.ReadAllLines(FileName).Where(l => l.Contains('=')))
                        {
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static float GetFloat(string key, float defaultValue) =>
            Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        public static void SetFloat(string key, float value) => Values[key] = value.ToString("R", CultureInfo.InvariantCulture);

        public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() => values = new Dictionary<string, string>();
        internal static void Reset() => values = null;
    }

    /// <summary>Appends to the player log in the working directory, written anew at each launch.</summary>
    public static class Debug
    {
        static StreamWriter log;

        public static void Log(object message)
        {
            log ??= new StreamWriter("Player.log", false) { AutoFlush = true };
            log.WriteLine(message);
        }
    }
}
