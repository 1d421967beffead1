// The host's part of the engine stand-in, used by the start and the tests: the scene list, the
// frame loop, the keys, trigger contacts and button clicks. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public static class Host
    {
        public const float Frame = 0.02f, FixedStep = 0.02f;
        public static bool Quitted;
        internal static double time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly Dictionary<KeyCode, float> releases = new Dictionary<KeyCode, float>();
        static double fixedTime;
        static bool loading;

        public static void Print(string line)
        {
            if (!loading) Console.WriteLine(FormattableString.Invariant($"[{time,6:0.00}] {line}"));
        }

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Replaces the scene's objects with those the scene registered under the name builds.</summary>
        public static void Load(string name)
        {
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            Tween.running.Clear();
            time = fixedTime = 0;
            Print("scene " + name + " loaded");
            loading = true;
            scenes[name]();
            loading = false;
            Wake(false);
        }

        static bool Live(GameObject obj) => obj.activeSelf && objects.Contains(obj);

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        /// <summary>The scripts on shown objects.</summary>
        public static MonoBehaviour[] Scripts() => Shown<MonoBehaviour>();

        internal static T[] Shown<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();

        /// <summary>Puts the key down now and lets it up after the given seconds of frames.</summary>
        public static void Hold(KeyCode key, float seconds)
        {
            Input.held.Add(key);
            Input.down.Add(key);
            releases[key] = seconds;
        }

        /// <summary>A trigger contact: each object's scripts get the other's collider.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            if (!Live(a) || !Live(b)) return;
            Send(a, "OnTriggerEnter2D", b.GetComponent<Collider2D>() ?? b.AddComponent(typeof(Collider2D)));
            Send(b, "OnTriggerEnter2D", a.GetComponent<Collider2D>() ?? a.AddComponent(typeof(Collider2D)));
        }

        /// <summary>Runs frames of the given length for the given seconds, or until the game quits.</summary>
        public static void Run(float seconds, float frame = Frame)
        {
            for (var n = (int)Math.Round(seconds / frame); n > 0 && !Quitted; n--)
            {
                Wake(true);
                for (fixedTime += frame * Time.timeScale; fixedTime >= FixedStep - 1e-5; fixedTime -= FixedStep)
                {
                    Time.deltaTime = FixedStep;
                    Call("FixedUpdate");
                }
                Time.deltaTime = frame * Time.timeScale;
                time += Time.deltaTime;
                Call("Update");
                foreach (var r in routines.ToArray())
                    if (Live(r.owner.gameObject) && time + 1e-4 >= r.at)
                        Resume(r.owner, r.routine);
                Tween.Advance(Time.deltaTime);
                foreach (var d in destroys.ToArray().Where(d => time + 1e-4 >= d.at))
                {
                    destroys.Remove(d);
                    if (objects.Remove(d.obj)) Print(d.obj.name + " destroyed");
                }
                Input.down.Clear();
                Input.up.Clear();
                foreach (var key in releases.Keys.ToArray())
                    if ((releases[key] -= frame) < 1e-4)
                    {
                        releases.Remove(key);
                        Input.held.Remove(key);
                        Input.up.Add(key);
                    }
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            routines.RemoveAll(r => r.routine == routine);
            if (routine.MoveNext())
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        // Awake for each script on a shown object that has had none, then Start where asked.
        static void Wake(bool start)
        {
            var fresh = Scripts().Where(s => !s.started).ToArray();
            foreach (var s in fresh.Where(s => !s.awoken))
            {
                s.awoken = true;
                Send(s, "Awake");
            }
            if (start)
                foreach (var s in fresh)
                {
                    s.started = true;
                    Send(s, "Start");
                }
        }

        static void Call(string message)
        {
            foreach (var s in Scripts().Where(s => s.started)) Send(s, message);
        }

        static void Send(GameObject obj, string message, object arg)
        {
            foreach (var s in obj.components.OfType<MonoBehaviour>().ToArray()) Send(s, message, arg);
        }

        // Engine messages are called by name, whatever their access.
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, args);
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Host's part: a button click calls the shown scene script's public handler of that name.</summary>
    public static class Button
    {
        public static bool Click(string handler)
        {
            var script = Host.Scripts().FirstOrDefault(s => s.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null);
            script?.GetType().GetMethod(handler).Invoke(script, null);
            return script != null;
        }
    }
}
