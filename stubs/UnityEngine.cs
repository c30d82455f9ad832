// Stand-in for the Unity engine, the game's host (old Unity 4 API). It holds only the members the
// game's scripts call, and Engine, through which the example host loads scenes and feeds frames.
// Scripts run as in Unity: Awake when a scene loads, Start before the first Update, then each frame
// Update, the coroutines and Invoke calls that are due, and OnGUI, at 30 frames a second. Nothing is
// rendered or played: GUI textures, sounds and opened addresses are only noted for the host to print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    // Keeps the Euler angles as they are given.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public struct Ray { public Vector3 origin, direction; }
    public struct RaycastHit { public Transform transform; }

    public class Object
    {
        public virtual string name { get; set; }
        /// <summary>
        /// Only a GameObject is accepted here: any other Object, such as a component, fails the
        /// cast and throws, while Unity's DestroyObject also destroys components and assets.
        /// </summary>
        public static void DestroyObject(Object obj) => Engine.doomed.Add((GameObject)obj);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class Material : Object { public Texture mainTexture; }
    public class GUIStyle { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    // Position is the parent's position plus localPosition; a parent's rotation and scale are not applied.
    public class Transform : Component
    {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
        public void Rotate(Vector3 angles) => rotation.eulerAngles += angles;
        public void DetachChildren()
        {
            foreach (var child in children.ToList())
            {
                var stands = child.position;
                child.parent = null;
                child.localPosition = stands;
            }
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public bool enabled = true;
    }

    public class Collider : Component { }
    public class GUIText : Component { public string text = ""; }

    public class AudioSource : Component
    {
        float level = 1;
        public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }
        public void PlayOneShot(AudioClip clip) => Engine.sounds.Add(clip.name);
    }

    public static class AudioListener { public static bool pause; }

    // A perspective camera looking along +z.
    public class Camera : Component
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f;
        /// <summary>
        /// Any object with a Camera counts, the first in load order, whatever its tag or enabled
        /// state; Unity's Camera.main takes only an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float halfHeight = p.z * (float)Math.Tan(fieldOfView * Math.PI / 360), halfWidth = halfHeight * Screen.width / Screen.height;
            return transform.position + new Vector3((p.x / Screen.width * 2 - 1) * halfWidth, (p.y / Screen.height * 2 - 1) * halfHeight, p.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            p.z = nearClipPlane;
            var near = ScreenToWorldPoint(p);
            // This direction is not normalized, and its length follows nearClipPlane and the
            // screen point, while Unity's Ray always holds a unit direction.
            return new Ray { origin = near, direction = near - transform.position };
        }
    }

    public static class Physics
    {
        // The nearest object with a Collider, taken as a box of its localScale around its position.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.MaxValue;
            foreach (var box in Engine.objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null))
            {
                Vector3 centre = box.transform.position, size = box.transform.localScale;
                float enter = 0, leave = nearest;
                if (Slab(origin.x, direction.x, centre.x, size.x, ref enter, ref leave) && Slab(origin.y, direction.y, centre.y, size.y, ref enter, ref leave)
                    && Slab(origin.z, direction.z, centre.z, size.z, ref enter, ref leave))
                {
                    nearest = enter;
                    hit.transform = box.transform;
                }
            }
            return hit.transform != null;
        }

        static bool Slab(float origin, float direction, float centre, float size, ref float enter, ref float leave)
        {
            float half = Math.Abs(size) / 2;
            if (direction == 0) return Math.Abs(origin - centre) <= half;
            float a = (centre - half - origin) / direction, b = (centre + half - origin) / direction;
            enter = Math.Max(enter, Math.Min(a, b));
            leave = Math.Min(leave, Math.Max(a, b));
            return enter <= leave;
        }
    }

    /// <summary>
    /// These are fixed, settable fields for an 800 by 480 screen; in Unity they are read-only and
    /// come from the device.
    /// </summary>
    public static class Screen { public static int width = 800, height = 480; }
    /// <summary>
    /// Settable fields here, while Unity's time and deltaTime are read-only.
    /// </summary>
    public static class Time { public static float time, deltaTime, timeScale = 1; }

    public enum TouchPhase { Began, Moved, Stationary, Ended }
    public enum KeyCode { Escape, Menu }
    public struct Touch { public TouchPhase phase; public Vector2 position, deltaPosition; }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        internal static KeyCode? key;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode code) => key == code;
        // Mouse emulation: Fire1 goes down with the first touch.
        public static bool GetButtonDown(string button) => button == "Fire1" && touchCount > 0 && touches[0].phase == TouchPhase.Began;
    }

    public static class iPhoneInput { public static Touch[] touches => Input.touches; }

    // OnGUI runs twice a frame: for the input event, when a button is pressed if a touch ends inside it
    // (GUI y counts from the top), then to repaint, when what is drawn is noted.
    public static class GUI
    {
        internal static bool repaint;
        /// <summary>
        /// The style is ignored in this stub, while Unity draws the button with it.
        /// </summary>
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            DrawTexture(position, image);
            if (repaint || Input.touchCount == 0 || Input.touches[0].phase != TouchPhase.Ended) return false;
            var p = Input.touches[0].position;
            return position.Contains(new Vector2(p.x, Screen.height - p.y));
        }
        public static void DrawTexture(Rect position, Texture image)
        {
            if (repaint) Engine.drawn.Add(image.name);
        }
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static void LoadLevel(int index) => Engine.nextLevel = index;
        public static void LoadLevel(string name) => Engine.nextLevel = Engine.levels.FindIndex(l => l.name == name);
        public static void Quit() => Engine.quit = true;
        public static void OpenURL(string url) => Engine.urls.Add(url);
    }

    // Kept in a small file in the working folder, one key=value a line.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        public static int GetInt(string key) => Read().TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
        }
        static Dictionary<string, int> Read() => !File.Exists(file) ? new Dictionary<string, int>()
            : File.ReadAllLines(file).ToDictionary(l => l.Substring(0, l.LastIndexOf('=')), l => int.Parse(l.Substring(l.LastIndexOf('=') + 1)));
    }

    // The player's log is standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// This draws nothing, while Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => max < min ? generator.Next(max + 1, min + 1) : generator.Next(min, max);
        /// <summary>
        /// The result stays below max, never equal to it, while Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Mathf { public static float Cos(float f) => (float)Math.Cos(f); }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator body;
        internal bool done;
        internal int frame;
        internal double until;
        internal Coroutine awaited;

        // Runs the body up to its next yield and notes what it waits for.
        internal void Step()
        {
            if (!body.MoveNext()) { done = true; return; }
            frame = Engine.frame + 1;
            awaited = body.Current as Coroutine;
            until = body.Current is WaitForSeconds wait ? Engine.clock + wait.seconds : 0;
        }
        internal bool Due => awaited != null ? awaited.done : Engine.frame >= frame && Engine.clock >= until;
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Run(routine, null);
        public Coroutine StartCoroutine(string methodName) => Run((IEnumerator)Call(methodName), methodName);
        public Coroutine StartCoroutine(string methodName, object value) => Run((IEnumerator)Call(methodName, value), methodName);
        public void StopCoroutine(string methodName) => Engine.coroutines.FindAll(c => c.owner == this && c.name == methodName).ForEach(c => c.done = true);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
        public static void print(object message) => Debug.Log(message);

        Coroutine Run(IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = this, name = name, body = routine };
            c.Step();
            if (!c.done) Engine.coroutines.Add(c);
            return c;
        }

        // Calls a method by name, whatever its access, as Unity calls Awake, Start, Update and OnGUI.
        internal object Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    // What the host drives: the list of levels, the frames with their input, and what they showed.
    public static class Engine
    {
        public static List<(string name, Action build)> levels;
        public static readonly List<string> drawn = new List<string>(), sounds = new List<string>(), urls = new List<string>();
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static double clock;
        internal static int frame, nextLevel;

        // Starts the program at the first level of the list.
        public static void Start(params (string name, Action build)[] list)
        {
            levels = list.ToList();
            clock = frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            quit = false;
            drawn.Clear(); sounds.Clear(); urls.Clear();
            Load(0);
        }

        static void Load(int index)
        {
            objects.Clear(); doomed.Clear(); coroutines.Clear(); invokes.Clear(); started.Clear();
            nextLevel = -1;
            Application.loadedLevelName = levels[index].name;
            levels[index].build();
            foreach (var b in Behaviours()) b.Call("Awake");
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Frame(Touch[] touches = null, KeyCode? key = null)
        {
            frame++;
            clock += Time.timeScale / 30.0;
            Time.time = (float)clock;
            Time.deltaTime = Time.timeScale / 30f;
            Input.touches = touches ?? new Touch[0];
            if (Input.touchCount > 0) Input.mousePosition = Input.touches[0].position;
            Input.key = key;
            drawn.Clear();
            var behaviours = Behaviours();
            foreach (var b in behaviours)
                if (started.Add(b) && b.Call("Start") is IEnumerator routine) b.StartCoroutine(routine);
            behaviours.ForEach(b => b.Call("Update"));
            foreach (var c in coroutines.ToList()) if (!c.done && c.Due) c.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (var call in invokes.Where(i => i.at <= clock).ToList())
            {
                invokes.Remove(call);
                call.behaviour.Call(call.method);
            }
            foreach (bool pass in new[] { false, true })
            {
                GUI.repaint = pass;
                behaviours.ForEach(b => b.Call("OnGUI"));
            }
            doomed.ForEach(Destroy);
            doomed.Clear();
            if (nextLevel >= 0) Load(nextLevel);
        }

        static void Destroy(GameObject gone)
        {
            objects.Remove(gone);
            coroutines.RemoveAll(c => c.owner.gameObject == gone);
            invokes.RemoveAll(i => i.behaviour.gameObject == gone);
            foreach (var child in gone.transform.children) Destroy(child.gameObject);
        }
    }
}
