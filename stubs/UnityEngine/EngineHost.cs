// Plain stand-in for the Unity engine: the scene and its frame loop, driven by a host or a test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>The game time of one frame at a time scale of 1.</summary>
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static string pendingLevel;

        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        /// <summary>Registers what builds a scene, for Application.LoadLevel.</summary>
        public static void Register(string sceneName, Action build) { builders[sceneName] = build; }

        /// <summary>Every object of the scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToList(); } }

        /// <summary>An object kept out of the scene, to be copied with Instantiate as a prefab is.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        /// <summary>An empty scene at time 0, with no touches and nothing drawn.</summary>
        public static void NewScene()
        {
            Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Application.loadedLevelName = "";
        }

        static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingLevel = null;
            Physics.contacts.Clear();
            Input.touches.Clear();
            GUI.Drawn.Clear();
        }

        /// <summary>Replaces the scene with the registered one, which gets Awake and Start at once.</summary>
        public static void Load(string sceneName)
        {
            Clear();
            Application.loadedLevelName = sceneName;
            builders[sceneName]();
            WakeUp();
        }

        public static void RunSeconds(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / FrameTime - 1e-4); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            WakeUp();
            // Each frame here is exactly one FixedUpdate and one physics step, and deltaTime is
            // the fixed frame time times the time scale. Unity instead runs as many steps of its
            // fixed time step as the elapsed game time needs, so here a time scale of 2 doubles
            // the size of each step rather than the number of steps.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Broadcast("FixedUpdate");
            Physics.Step(Time.deltaTime);
            Broadcast("Update");
            RunInvokes();
            foreach (var o in Live()) foreach (var c in o.components.ToList())
            {
                if (c is Animation a) a.Advance(Time.deltaTime);
                if (c is NavMeshAgent n && n.enabled) n.Advance(Time.deltaTime);
            }
            Broadcast("LateUpdate");
            GUI.Drawn.Clear();
            Broadcast("OnGUI");
            RunDestroys();
            Input.EndFrame();
            if (pendingLevel != null) Load(pendingLevel);
        }

        static List<GameObject> Live() { return objects.Where(o => o.activeInHierarchy && !o.destroyed).ToList(); }

        /// <summary>Awake for every script of an active object that has not had it, then Start.</summary>
        static void WakeUp()
        {
            // Only Awake and Start are sent. Unity also sends OnEnable at this point, and
            // OnDisable when an object is deactivated or a script is disabled; this stub never
            // calls either of them.
            var fresh = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !b.awoken).ToList();
            foreach (var b in fresh) b.awoken = true;
            foreach (var b in fresh) Call(b, "Awake", null);
            foreach (var b in Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (b.awoken && !b.started && b.enabled && !b.IsDestroyed)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (var o in Live()) foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.started && b.enabled && !b.IsDestroyed && o.activeInHierarchy) Call(b, message, null);
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            while (true)
            {
                invokes.RemoveAll(i => i.target.IsDestroyed);
                var next = invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).FirstOrDefault();
                if (next == null) return;
                if (next.repeat > 0) next.due += next.repeat;
                else invokes.Remove(next);
                Call(next.target, next.method, null);
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if ((object)obj != null) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void RunDestroys()
        {
            var due = destroys.Where(d => d.Value <= Time.time + 1e-5f).ToList();
            destroys.RemoveAll(due.Contains);
            foreach (var d in due) Remove(d.Key);
        }

        /// <summary>
        /// Unity sends OnDisable and OnDestroy to a destroyed script, and to the scripts of a
        /// destroyed object and its children. Removal here calls no method on any of them.
        /// </summary>
        static void Remove(Object obj)
        {
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
        }

        /// <summary>Calls a script's method by name, private ones too, with one argument or none.
        /// A script's exception is printed, as the engine's console shows it, and the frame goes on.</summary>
        internal static bool Call(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name, arg != null);
            if (m == null) return false;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("{0}: {1} ({2}.{3})", e.InnerException.GetType().Name, e.InnerException.Message, target.GetType().Name, name);
            }
            return true;
        }

        static MethodInfo FindMethod(Type type, string name, bool withArgument)
        {
            string key = type.FullName + "." + name + withArgument;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(flags).Where(m => m.Name == name && m.GetParameters().Length <= (withArgument ? 1 : 0))
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            }
            return methods[key] = found;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 800 by 480, while Unity reports the size of the real screen or
        /// window.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Kept in memory, and by Save in a file beside the program that the first use reads back.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> ints = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split(" = ")).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        /// <summary>What is stored, for a host to show.</summary>
        public static IReadOnlyDictionary<string, int> All { get { return ints; } }

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        /// <summary>
        /// Only this call writes the file, so values set after the last Save are lost when the
        /// program exits. Unity also writes its preferences when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(file, ints.Select(pref => pref.Key + " = " + pref.Value)); }

        public static void DeleteAll()
        {
            ints.Clear();
            File.Delete(file);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>The address that OpenURL opened last.</summary>
        public static string lastOpenedURL { get; internal set; }

        /// <summary>Prints the address; there is no browser.</summary>
        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Console.WriteLine("OpenURL: " + url);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            EngineHost.pendingLevel = name;
            Console.WriteLine("LoadLevel: " + name);
        }
    }
}
