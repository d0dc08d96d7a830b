// Plain stand-in for the Unity engine: animation, physics, navigation, rendering, audio and assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        public float length;
        public float speed = 1;
        internal float time;
    }

    /// <summary>Clips by name; a clip plays once for its length over its speed, then stops.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        AnimationState playing;

        /// <summary>Gives the animation a clip of that name and length, as an imported model brings.</summary>
        public void AddClip(string clipName, float length) { clips[clipName] = new AnimationState { name = clipName, length = length }; }

        public AnimationState this[string clipName] { get { return clips.TryGetValue(clipName, out AnimationState s) ? s : null; } }
        public bool isPlaying { get { return playing != null; } }
        public bool IsPlaying(string clipName) { return playing != null && playing.name == clipName; }

        public bool Play(string clipName)
        {
            AnimationState state = this[clipName];
            if (state == null) return false;
            playing = state;
            state.time = 0;
            return true;
        }

        /// <summary>Starts the clip unless it is playing already.</summary>
        public void CrossFade(string clipName)
        {
            // Starts the clip at once, with no blending. Unity's CrossFade fades out the current
            // clip over a fade length of 0.3 seconds by default.
            if (!IsPlaying(clipName)) Play(clipName);
        }

        public void Stop() { playing = null; }
        public void Stop(string clipName) { if (IsPlaying(clipName)) playing = null; }

        internal void Advance(float dt)
        {
            if (playing == null) return;
            // The absolute value is taken, so a negative speed still runs the clip forward here.
            // In Unity a negative speed plays it backward.
            playing.time += dt * Math.Abs(playing.speed);
            if (playing.time >= playing.length) playing = null;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    /// <summary>Walks straight toward its destination at speed, and stops within one step of it.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasPath, stopped;

        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0; } }

        /// <summary>
        /// Always returns true here. Unity's agent returns false when the path request fails.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }
        public void ResetPath() { hasPath = false; }

        internal void Advance(float dt)
        {
            Vector3 way = destination - transform.position;
            // Goes in a straight line, with no path finding or obstacles. Unity's agent follows a
            // path over the baked NavMesh.
            if (hasPath && !stopped && way.magnitude > speed * dt) transform.position += way.normalized * (speed * dt);
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity only moves the position, in Physics.Step. There is no gravity, mass or
        /// collision response, while Unity's Rigidbody falls under gravity by default.
        /// </summary>
        public Vector3 velocity;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider other)
        {
            // Uses only the positions and sizes. Unity's BoxCollider also applies its center,
            // rotation and scale.
            Vector3 d = transform.position - other.transform.position;
            Vector3 reach = (size + other.size) / 2;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    /// <summary>Moves bodies by their velocity and reports box colliders that start to overlap.</summary>
    static class Physics
    {
        internal static readonly HashSet<Tuple<BoxCollider, BoxCollider>> contacts = new HashSet<Tuple<BoxCollider, BoxCollider>>();

        internal static void Step(float dt)
        {
            var live = EngineHost.objects.Where(o => o.activeInHierarchy && !o.destroyed).ToList();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null)) body.transform.position += body.velocity * dt;
            var boxes = live.SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            var now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
            for (int i = 0; i < boxes.Count; i++) for (int j = i + 1; j < boxes.Count; j++)
            {
                BoxCollider a = boxes[i], b = boxes[j];
                if (!a.Overlaps(b)) continue;
                var pair = Tuple.Create(a, b);
                now.Add(pair);
                if (contacts.Contains(pair)) continue;
                // Messages go to any two overlapping boxes, even when neither object has a
                // Rigidbody. Unity sends them only when at least one of the pair has one, and this
                // stub sends no Stay or Exit messages.
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                }
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }
    }

    /// <summary>Visible while enabled and active; there is no camera culling.</summary>
    public class Renderer : Behaviour
    {
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    /// <summary>A plain mapping: one world unit a pixel, the camera's position at the screen's centre.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                var tagged = GameObject.FindGameObjectWithTag("MainCamera");
                return tagged == null ? null : tagged.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, d.z);
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public struct Particle { }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets the flag, so no sound plays and isPlaying stays true until Stop. Unity's turns
        /// false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class GUIStyle { }

    public class GUISkin : Object
    {
        public GUIStyle textArea = new GUIStyle();
    }

    /// <summary>Keeps what is drawn in a frame's OnGUI, for a host or a test to read.</summary>
    public static class GUI
    {
        public static readonly List<KeyValuePair<Rect, object>> Drawn = new List<KeyValuePair<Rect, object>>();

        public static string TextArea(Rect position, string text, GUIStyle style)
        {
            Drawn.Add(new KeyValuePair<Rect, object>(position, text));
            return text;
        }

        public static void DrawTexture(Rect position, Texture image) { Drawn.Add(new KeyValuePair<Rect, object>(position, image)); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>One finger that the host puts down, moves and lifts.</summary>
    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        /// <summary>Puts the finger down there, or moves it there when it is down.</summary>
        public static void PutFinger(Vector2 position)
        {
            if (touches.Count == 0) touches.Add(new Touch { position = position, phase = TouchPhase.Began });
            else touches[0] = new Touch { position = position, phase = TouchPhase.Moved };
        }

        public static void LiftFinger()
        {
            if (touches.Count > 0) touches[0] = new Touch { position = touches[0].position, phase = TouchPhase.Ended };
        }

        internal static void EndFrame()
        {
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
        }
    }

    /// <summary>Reads NAME.asset from a Resources folder of the program's output: the engine's YAML,
    /// with the class in m_EditorClassIdentifier and one "field: value" line a field (enums by number).</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Directory.EnumerateFiles(AppContext.BaseDirectory, path + ".asset", SearchOption.AllDirectories)
                .FirstOrDefault(f => Path.GetFileName(Path.GetDirectoryName(f)) == "Resources");
            if (file == null) return null;
            Object asset = null;
            foreach (string line in File.ReadAllLines(file))
            {
                int colon = line.IndexOf(": ");
                if (colon < 0) continue;
                string key = line.Substring(0, colon).Trim(), value = line.Substring(colon + 2).Trim();
                if (key == "m_EditorClassIdentifier")
                {
                    string[] parts = value.Split("::");
                    asset = (Object)Activator.CreateInstance(Type.GetType(parts[1] + ", " + parts[0]));
                    continue;
                }
                var field = asset == null ? null : asset.GetType().GetField(key);
                if (field == null) continue;
                Type type = field.FieldType;
                field.SetValue(asset, type.IsEnum ? Enum.ToObject(type, int.Parse(value)) : Convert.ChangeType(value, type));
            }
            return asset;
        }
    }
}
