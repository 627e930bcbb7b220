// A plain stand-in for the Unity engine, not the engine: the loaded scene, the frame loop, time, saved prefs, the log and quitting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's side: it builds scenes, runs frames and makes colliders touch.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        static readonly List<(GameObject, GameObject)> touching = new List<(GameObject, GameObject)>();

        // Builds the named scene's objects; the host sets it.
        public static Action<string> sceneBuilder;

        public static void Load(string sceneName)
        {
            SceneManager.pending = null;
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            touching.Clear();
            sceneBuilder(sceneName);
        }

        // Their colliders touch in the next frame.
        public static void Touch(GameObject a, GameObject b) => touching.Add((a, b));

        public static void RunFrame()
        {
            Input.NextFrame();
            foreach (var script in objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame here, while Unity may run it zero or several
            // times per frame depending on the fixed timestep.
            SendToAll("FixedUpdate");
            foreach (var body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.transform.Translate(body.velocity * Time.deltaTime);
            }
            foreach (var (a, b) in touching.ToArray())
            {
                Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
                if (colliderA != null && colliderB != null && a.activeSelf && b.activeSelf)
                {
                    Send(a, "OnTriggerEnter2D", colliderB);
                    Send(b, "OnTriggerEnter2D", colliderA);
                }
            }
            touching.Clear();
            SendToAll("Update");
            Time.time += Time.deltaTime;
            destroying.ForEach(o => o.destroyed = true);
            destroying.Clear();
            objects.RemoveAll(o => o.destroyed);
            if (SceneManager.pending != null)
            {
                Load(SceneManager.pending);
            }
        }

        static void SendToAll(string message)
        {
            foreach (var o in objects.ToArray())
            {
                Send(o, message);
            }
        }

        static void Send(GameObject o, string message, params object[] args)
        {
            foreach (var script in o.GetComponents<MonoBehaviour>())
            {
                if (o.activeSelf && script.started)
                {
                    Call(script, message, args);
                }
            }
        }

        // Finds the message by name, private too; a script's exception is logged and the frame goes on.
        internal static bool Call(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        /// <summary>
        /// Fixed at one sixtieth of a second, where Unity's deltaTime is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    // Kept in a small text file, a "key=value" line each.
    public static class PlayerPrefs
    {
        static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, float> prefs;

        public static string path
        {
            get => file;
            set
            {
                file = value;
                prefs = null;
            }
        }

        static Dictionary<string, float> Prefs()
        {
            if (prefs == null)
            {
                prefs = new Dictionary<string, float>();
                foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    int split = line.LastIndexOf('=');
                    prefs[line.Substring(0, split)] = float.Parse(line.Substring(split + 1), CultureInfo.InvariantCulture);
                }
            }
            return prefs;
        }

        public static bool HasKey(string key) => Prefs().ContainsKey(key);

        public static float GetFloat(string key) => Prefs().TryGetValue(key, out float value) ? value : 0;

        public static void SetFloat(string key, float value)
        {
            Prefs()[key] = value;
            // Each SetFloat rewrites the whole file at once, whereas Unity keeps prefs in memory
            // and writes them on PlayerPrefs.Save or when the application quits.
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitCalled { get; private set; }

        /// <summary>
        /// Only sets a flag, which the host's input loop checks; Unity's Quit shuts the running
        /// player down.
        /// </summary>
        public static void Quit() => quitCalled = true;
    }
}
