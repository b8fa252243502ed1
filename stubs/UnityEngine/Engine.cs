// Stand-in for the Unity engine, not the engine: the frame loop, the engine's part, driven by the
// example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static IReadOnlyList<GameObject> Objects => objects;
        static readonly List<(IEnumerator routine, double until)> waiting = new List<(IEnumerator, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static double time;

        /// <summary>A fresh scene on a fresh launch: no objects, no coroutines, the device as new, the
        /// saved player data read again from its file on first use.</summary>
        public static void NewScene()
        {
            objects.Clear();
            waiting.Clear();
            time = 0;
            Input.Reset();
            Screen.orientation = default;
            Handheld.vibrations = 0;
            Application.openedURL = null;
            Application.hasQuit = false;
            Advertisements.Advertisement.shown = 0;
            PlayerPrefs.Reset();
        }

        /// <summary>Awake for each behaviour on an active object that has not had it, then Start likewise,
        /// then FixedUpdate, then Update, then the coroutines whose wait is over.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            bool woke;
            do
            {
                woke = false;
                foreach (var behaviour in Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
                {
                    behaviour.awoken = woke = true;
                    Send(behaviour, "Awake");
                }
            } while (woke);
            foreach (var behaviour in Behaviours().Where(b => b.awoken && !b.started && Runs(b)))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var message in new[] { "FixedUpdate", "Update" })
            {
                foreach (var behaviour in Behaviours().Where(b => b.started && Runs(b)))
                {
                    Send(behaviour, message);
                }
            }
            foreach (var due in waiting.Where(w => w.until <= time + 1e-4).ToList())
            {
                waiting.Remove(due);
                Resume(due.routine);
            }
        }

        /// <summary>Runs a coroutine to its next yield; after WaitForSeconds it waits that long in frames.</summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        static bool Runs(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        /// <summary>Message methods are found by name, public or private.</summary>
        static void Send(MonoBehaviour behaviour, string message)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                method = messages[key] = key.Item1.GetMethod(message,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            }
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
