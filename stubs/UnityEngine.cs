// Stand-in for the Unity engine (namespace UnityEngine): the members that the game's scripts call, and the frame loop that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public static implicit operator bool(Object o) => o != null && !o.destroyed;
        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public GUITexture guiTexture => gameObject.guiTexture;
        public AudioSource audio => gameObject.audio;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        /// <summary>
        /// Matches the whole name on active objects only; Unity's Find also accepts a path with '/'
        /// between names.
        /// </summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public AudioSource audio => GetComponent<AudioSource>();
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string method, object value = null)
        {
            // Scripts lacking the method are skipped, and with no receiver at all nothing happens,
            // whereas Unity by default logs an error then.
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(method, value);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal object Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Call(method));
        public void Invoke(string method, float delay) => InvokeRepeating(method, delay, 0);
        public void InvokeRepeating(string method, float delay, float rate) => Engine.timers.Add((this, method, Engine.clock + delay, rate));
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain world position: moving a parent leaves its children where they are, unlike
        /// Unity, where children follow.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Transform parent;

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
        /// <summary>
        /// Includes components on inactive objects, unlike Unity's GetComponentsInChildren, which
        /// skips them by default.
        /// </summary>
        public T[] GetComponentsInChildren<T>() => Engine.scene.Where(g => IsAbove(g.transform)).SelectMany(g => g.components.OfType<T>()).ToArray();
        bool IsAbove(Transform t) => t == this || (t.parent != null && IsAbove(t.parent));
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
                s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
        }

        public bool HitTest(Vector3 point) => GetScreenRect().Contains(point);
    }

    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
    public class AudioClip : Object { }
    public class Font : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// Only raises the flag and nothing ever clears it, while Unity's isPlaying turns false
        /// when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Collider : Component { }
    public class Collision { public GameObject gameObject; }
    public struct RaycastHit { public Collider collider; }
    public struct Ray { public Vector3 origin, direction; }

    public class Camera : Component
    {
        /// <summary>
        /// Takes the first Camera on an active object with no tag check, where Unity wants the tag
        /// MainCamera.
        /// </summary>
        public static Camera main => Engine.Active<Camera>().FirstOrDefault();
        /// <summary>
        /// Uses the pixel coordinates as world x and y and always points along +z whatever the
        /// camera's rotation, unlike Unity, which projects through the camera's view.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = new Vector3(point.x, point.y, transform.position.z), direction = Vector3.forward };
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

        // The nearest active box (centre = position, size = localScale) that the ray meets within distance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            hit = default;
            foreach (var box in Engine.Active<Collider>())
            {
                Vector3 c = box.transform.position, s = box.transform.localScale;
                float near = 0, far = distance;
                if (Slab(origin.x, direction.x, c.x, s.x, ref near, ref far) && Slab(origin.y, direction.y, c.y, s.y, ref near, ref far)
                    && Slab(origin.z, direction.z, c.z, s.z, ref near, ref far))
                {
                    distance = near;
                    hit.collider = box;
                }
            }
            return hit.collider != null;
        }

        static bool Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
        {
            float low = centre - Math.Abs(size) / 2, high = centre + Math.Abs(size) / 2;
            if (direction == 0) return origin >= low && origin <= high;
            float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // Unity's order: around z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(y, new Vector3(0, 1, 0)) * Axis(x, new Vector3(1, 0, 0)) * Axis(z, new Vector3(0, 0, 1));

        static Quaternion Axis(float degrees, Vector3 axis)
        {
            float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
            return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = MathF.Cos(half) };
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion
        {
            w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
            x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w
        };

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var p = q * new Quaternion { x = v.x, y = v.y, z = v.z } * new Quaternion { x = -q.x, y = -q.y, z = -q.z, w = q.w };
            return new Vector3(p.x, p.y, p.z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color blue => new Color(0, 0, 1, 1);
    }

    public static class Mathf { public static int RoundToInt(float f) => (int)Math.Round(f); }
    public static class Screen { public static int width = 1280, height = 800; }
    /// <summary>
    /// deltaTime stays at 1/60 second, so every frame advances the clock equally; in Unity it
    /// varies per frame.
    /// </summary>
    public static class Time { public static float deltaTime = 1 / 60f, time; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public Vector2 position; public TouchPhase phase; }

    // What is pressed in this frame; the host sets it.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool mouseDown, multiTouchEnabled;
        public static Vector3 mousePosition;
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// True on every frame the host holds the button, the same as GetMouseButton; Unity gives
        /// true only on the first frame of a press.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseDown;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Application
    {
        public static string loadedLevelName = "", bundleIdentifier = "";
        public static List<string> openedURLs = new List<string>();
        internal static string pending;
        public static void LoadLevel(string name) => pending = name;
        public static void OpenURL(string url) => openedURLs.Add(url);
    }

    public static class PlayerPrefs
    {
        public static Dictionary<string, object> saved = new Dictionary<string, object>();
        public static string GetString(string key) => saved.GetValueOrDefault(key) as string ?? "";
        public static int GetInt(string key) => saved.GetValueOrDefault(key) is int i ? i : 0;
        public static void SetString(string key, string value) => saved[key] = value;
        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Reads a file:// or http address when made; a coroutine that yields it goes on in the next frame.
    public class WWW
    {
        byte[] bytes = new byte[0];

        public WWW(string url)
        {
            // The whole download happens here and blocks, where Unity's WWW loads in the
            // background; a failure only logs and leaves the data empty.
            try { bytes = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath) : new HttpClient().GetByteArrayAsync(url).Result; }
            catch (Exception e) { Debug.Log("WWW " + url + ": " + e.Message); }
        }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            // Only the width and height are taken from the header and no pixels are kept, unlike
            // Unity, which loads the image itself.
            if (bytes.Length < 24 || !bytes.Take(4).SequenceEqual(new byte[] { 137, 80, 78, 71 })) return;
            tex.width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16));
            tex.height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20));
        }
    }

    public class GUIStyle { public Font font; public int fontSize; public GUIStyleState normal = new GUIStyleState(); }
    public class GUIStyleState { public Color textColor; }

    public static class GUI
    {
        public static List<(string text, Rect position)> labels = new List<(string, Rect)>();
        /// <summary>
        /// Records the text and place but draws nothing and ignores the style.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => labels.Add((text, position));
    }

    // The frame loop that the host drives: Start, Update, plug-in messages, Invoke, coroutines, OnGUI, then a pending LoadLevel.
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        public static Action<string> levelLoaded;
        internal static double clock;
        internal static List<(MonoBehaviour owner, string method, double at, float rate)> timers = new List<(MonoBehaviour, string, double, float)>();
        static List<Action> messages = new List<Action>();
        static List<(MonoBehaviour owner, IEnumerator body, int after, double at)> routines = new List<(MonoBehaviour, IEnumerator, int, double)>();
        static int frame;
        const double Early = 1e-6;

        public static void Reset()
        {
            Unload();
            frame = 0;
            clock = Time.time = 0;
            Screen.width = 1280;
            Screen.height = 800;
            Application.loadedLevelName = "";
            Application.pending = null;
            Application.openedURLs.Clear();
            PlayerPrefs.saved.Clear();
            AdNetwork.interstitials.Clear();
            GoogleIABManager.Forget();
            messages.Clear();
            GUI.labels.Clear();
            Input.touches = new Touch[0];
            Input.mouseDown = false;
            Input.keys.Clear();
        }

        public static void Run(float seconds)
        {
            for (var n = Math.Round(seconds / Time.deltaTime); n > 0; n--) Frame();
        }

        public static void Frame()
        {
            Time.time = (float)clock;
            foreach (var s in Active<MonoBehaviour>()) if (!s.started) { s.started = true; s.Call("Start"); }
            foreach (var s in Active<MonoBehaviour>()) if (s.started && s) s.Call("Update");
            foreach (var message in messages.ToList()) if (messages.Remove(message)) message();
            foreach (var t in timers.ToList())
                if (clock + Early >= t.at)
                {
                    timers.Remove(t);
                    if (t.rate > 0) timers.Add((t.owner, t.method, t.at + t.rate, t.rate));
                    t.owner.Call(t.method);
                }
            foreach (var r in routines.ToList())
                if (frame > r.after && clock + Early >= r.at && routines.Remove(r)) Resume(r.owner, r.body);
            GUI.labels.Clear();
            // OnGUI runs once per frame here; Unity calls it for each GUI event, often more than
            // once a frame.
            foreach (var s in Active<MonoBehaviour>()) if (s.started && s) s.Call("OnGUI");
            if (Application.pending != null)
            {
                var name = Application.pending;
                Unload();
                Application.pending = null;
                Application.loadedLevelName = name;
                levelLoaded?.Invoke(name);
            }
            frame++;
            clock += Time.deltaTime;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext()) routines.Add((owner, body, frame, clock + (body.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        // A message from a plug-in, delivered after the frame's Updates.
        internal static void Later(Action message) => messages.Add(message);

        // The components of that type on the scene's active objects, taken before the caller goes through them.
        internal static List<T> Active<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static void Unload()
        {
            foreach (var g in scene)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            scene.Clear();
            timers.Clear();
            routines.Clear();
        }
    }
}
