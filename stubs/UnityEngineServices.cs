// Stand-in for the Unity engine's static services (UnityEngine): time, input, platform, screen,
// PlayerPrefs (kept in a text file), Resources, Random, Debug, Physics, immediate-mode GUI, gizmos
// and the iPhone settings. Values come from the host (Host.cs); what is drawn or played is recorded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public enum TouchPhase { Began, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
        public Vector2 position { get; internal set; }
    }

    public static class Input
    {
        internal static Vector3 acceleration0;
        internal static Touch[] touches0 = new Touch[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static readonly HashSet<string> buttonsHeld = new HashSet<string>();
        internal static readonly HashSet<int> mouseDown = new HashSet<int>();
        public static Vector3 acceleration { get { return acceleration0; } }
        public static Touch[] touches { get { return (Touch[])touches0.Clone(); } }
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
        public static bool GetKeyDown(string key) { return keysDown.Contains(key); }
        public static bool GetButton(string buttonName) { return buttonsHeld.Contains(buttonName); }
        public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
    }

    public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name) { Host.RequestLevel(name); }
        public static void OpenURL(string url) { Host.Urls.Add(url); }
    }

    public enum ScreenOrientation { Unknown, LandscapeLeft, Landscape = LandscapeLeft }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
        public static ScreenOrientation orientation;
        public static bool lockCursor, showCursor = true;
    }

    // Kept in a small text file (Host.PrefsFile), one "type<TAB>key<TAB>value" line a key, written
    // at every change, so a later run sees what an earlier one saved.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string[]> store;
        private static Dictionary<string, string[]> Store
        {
            get
            {
                if (store != null) return store;
                store = new Dictionary<string, string[]>();
                if (File.Exists(Host.PrefsFile))
                    foreach (string line in File.ReadAllLines(Host.PrefsFile))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length == 3) store[p[1]] = new[] { p[0], p[2].Replace("\\n", "\n") };
                    }
                return store;
            }
        }
        internal static void Reload() { store = null; }
        private static void Set(string type, string key, string value)
        {
            Store[key] = new[] { type, value };
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string[]> kv in store) lines.Add(kv.Value[0] + "\t" + kv.Key + "\t" + kv.Value[1].Replace("\n", "\\n"));
            File.WriteAllLines(Host.PrefsFile, lines);
        }
        private static string Get(string type, string key) { string[] v; return Store.TryGetValue(key, out v) && v[0] == type ? v[1] : null; }
        public static void SetInt(string key, int value) { Set("i", key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set("f", key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set("s", key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get("i", key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { string v = Get("f", key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return Get("s", key) ?? string.Empty; }
        public static bool HasKey(string key) { return Store.ContainsKey(key); }
    }

    public static class Resources
    {
        public static Object Load(string path) { Object o; return Host.resources.TryGetValue(path, out o) ? o : null; }
    }

    public static class Random
    {
        /// <summary>
        /// NextDouble gives values from 0 up to but not including 1, while Unity's Random.value can
        /// also return exactly 1.
        /// </summary>
        public static float value { get { return (float)Host.random.NextDouble(); } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Host.Log.Add(text);
            if (Host.EchoLog) Console.WriteLine("  [Debug.Log] " + text);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        // The ray against the scene's sphere colliders (radius) and box colliders (a unit box scaled
        // by the transform) on the mask's layers.
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            // A ray that starts inside a sphere or box collider counts as a hit here, because the
            // sphere test falls back to the far root and the box slab test starts from near = 0.
            // Unity's Raycast does not detect colliders that contain its origin.
            Vector3 d = direction.normalized;
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Transform t = c.transform;
                SphereCollider s = c as SphereCollider;
                if (s != null)
                {
                    Vector3 m = origin - t.position;
                    float b = Vector3.Dot(m, d), cc = Vector3.Dot(m, m) - s.radius * s.radius;
                    float disc = b * b - cc;
                    if (disc < 0) continue;
                    float hit = -b - (float)Math.Sqrt(disc);
                    if (hit < 0) hit = -b + (float)Math.Sqrt(disc);
                    if (hit >= 0 && hit <= distance) return true;
                }
                else if (c is BoxCollider)
                {
                    Vector3 lo = t.InverseTransformPoint(origin), ld = t.InverseTransformPoint(origin + d) - lo;
                    float near = 0, far = distance;
                    float[] po = { lo.x, lo.y, lo.z }, pd = { ld.x, ld.y, ld.z };
                    for (int i = 0; i < 3 && near <= far; i++)
                    {
                        if (Math.Abs(pd[i]) < 1e-9f) { if (Math.Abs(po[i]) > 0.5f) far = -1; continue; }
                        float t1 = (-0.5f - po[i]) / pd[i], t2 = (0.5f - po[i]) / pd[i];
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                    }
                    if (near <= far) return true;
                }
            }
            return false;
        }
    }

    // Immediate-mode GUI: what a frame's OnGUI draws is recorded in Host.Drawn; a button answers
    // true when the host has asked to press it (by its text, or by style name when it has none).
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;
        public static void Label(Rect position, string text) { Host.Drawn.Add("Label " + text); }
        public static void Label(Rect position, string text, string style) { Label(position, text); }
        public static void DrawTexture(Rect position, Texture image) { Host.Drawn.Add("Texture " + (image ? image.name : "(none)")); }
        public static bool Button(Rect position, string text) { return Button(position, text, string.Empty); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text, style != null ? style.name : string.Empty); }
        public static bool Button(Rect position, string text, string style)
        {
            string key = text != string.Empty ? text : style;
            Host.Drawn.Add("Button " + key);
            return Host.pressed.Contains(key);
        }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Host.Drawn.Add("Window " + id);
            func(id);
            return clientRect;
        }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return Window(id, clientRect, func, text); }
    }

    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name) { Host.Icons.Add(name); }
    }

    public enum iPhoneGeneration { Unknown, iPhone, iPhone3G, iPodTouch1Gen, iPodTouch2Gen }

    public static class iPhoneSettings
    {
        public static bool screenCanDarken = true;
        /// <summary>
        /// This is always Unknown in this stub, while Unity reports the generation of the device it
        /// runs on.
        /// </summary>
        public static iPhoneGeneration generation { get { return iPhoneGeneration.Unknown; } }
    }

    public static class iPhoneKeyboard
    {
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight, autorotateToLandscapeLeft;
    }

    public static class iPhoneUtils
    {
        public static void Vibrate() { Host.Vibrations++; }
    }
}
