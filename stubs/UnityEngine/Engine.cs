// Stand-in for the Unity engine: the engine's static classes that the scripts call, and Engine, the
// host's side of it (run frames, set input, report contacts, read the scene asked for, quitting).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Routine
        {
            internal readonly MonoBehaviour owner;
            internal readonly IEnumerator body;
            internal double wake;
            internal int frame;
            internal Routine(MonoBehaviour owner, IEnumerator body) { this.owner = owner; this.body = body; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static Touch[] touches = new Touch[0];
        internal static string pending;
        static double time;
        static int frame;

        /// <summary>Scene names by build index, as the build settings list them.</summary>
        public static string[] BuildScenes = new string[0];
        /// <summary>Set at the end of a frame that loaded a scene; the host builds that scene and clears it.</summary>
        public static string SceneLoaded;
        public static bool QuitAsked;

        public static void SetAxis(string name, float value) => axes[name] = value;
        /// <summary>The key is down in the next frame only.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void SetTouches(params TouchPhase[] phases) => touches = phases.Select(p => new Touch { phase = p }).ToArray();

        public static void TriggerEnter(GameObject a, GameObject b) => Contact(a, b, "OnTriggerEnter", o => o.GetComponent<Collider>());
        public static void TriggerExit(GameObject a, GameObject b) => Contact(a, b, "OnTriggerExit", o => o.GetComponent<Collider>());
        public static void Collide(GameObject a, GameObject b) => Contact(a, b, "OnCollisionEnter", o => new Collision(o));

        /// <summary>Each side gets the other's collider or collision; a disabled collider takes part in no contact.</summary>
        static void Contact(GameObject a, GameObject b, string message, Func<GameObject, object> of)
        {
            if (!Touchable(a) || !Touchable(b)) return;
            object ofA = of(a), ofB = of(b);
            Send(a, message, ofB);
            Send(b, message, ofA);
        }

        static bool Touchable(GameObject o) => o.live && o.GetComponent<Collider>() is Collider c && c.enabled;

        static void Send(GameObject o, string message, object arg)
        {
            foreach (var script in o.components.OfType<MonoBehaviour>().ToArray())
                if (o.live) script.Send(message, arg);
        }

        /// <summary>One frame of the given seconds: Start where due, FixedUpdate, Update, coroutines, then a scene load.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Each(null);
            if (Time.timeScale != 0) Each("FixedUpdate");
            Each("Update");
            foreach (var routine in routines.ToArray())
                if (routine.frame < frame && routine.wake <= time) Resume(routine);
            keysDown.Clear();
            if (pending == null) return;
            foreach (var o in objects.ToArray())
                if (!o.kept) Remove(o);
            SceneLoaded = pending;
            pending = null;
        }

        static void Each(string message)
        {
            foreach (var script in objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
            {
                if (!script.gameObject.live) continue;
                if (!script.started)
                {
                    script.started = true;
                    script.Send("Start");
                }
                if (message != null && script.gameObject.live) script.Send(message);
            }
        }

        /// <summary>Runs a coroutine to its next yield: WaitForSeconds waits in scaled time, anything else a frame.</summary>
        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext() || !routine.owner.gameObject.live) return;
            routine.wake = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routine.frame = frame;
            routines.Add(routine);
        }

        internal static void StopCoroutines(GameObject o) => routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, o));

        internal static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            StopCoroutines(o);
        }

        /// <summary>A fresh engine: every object gone, the clock, input and flags cleared.</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToArray()) Remove(o);
            axes.Clear();
            keysDown.Clear();
            touches = new Touch[0];
            time = 0;
            Time.timeScale = 1;
            pending = SceneLoaded = null;
            QuitAsked = false;
        }
    }

    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { RightArrow, LeftArrow, Escape }
    public enum TouchPhase { Moved, Stationary }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static int touchCount => Engine.touches.Length;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitAsked = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A load takes effect at the end of the frame (Engine.Frame).</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = Engine.BuildScenes[sceneBuildIndex];
    }
}
