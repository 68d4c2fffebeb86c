// The stand-in's own host: it runs frames the way the Unity engine does, loads scenes built in
// code, sends the messages that physics and the editor would send, and holds every control a
// caller has over the stand-in (input, GUI button presses, platform, screen size, Random seed,
// resources, scene builders) and the records of what was drawn, played and logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static string requestedLevel;
        private static string prefsFile = Path.Combine(Path.GetTempPath(), "unity-standin-playerprefs.txt");
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        internal static System.Random random = new System.Random();

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Sounds = new List<string>();
        public static readonly List<string> Drawn = new List<string>();
        public static readonly List<string> Icons = new List<string>();
        public static readonly List<string> Urls = new List<string>();
        public static int Vibrations;
        public static bool EchoLog = true;

        static Host() { Screen.width = 480; Screen.height = 320; Application.platform = RuntimePlatform.WindowsPlayer; }

        // ---- controls ----
        public static string PrefsFile { get { return prefsFile; } set { prefsFile = value; PlayerPrefs.Reload(); } }
        public static RuntimePlatform Platform { get { return Application.platform; } set { Application.platform = value; } }
        public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void Seed(int seed) { random = new System.Random(seed); }
        public static void Resource(string path, Object asset)
        {
            if (asset is GameObject) Prefab((GameObject)asset);
            resources[path] = asset;
        }
        // Takes a built object out of the scene, as a prefab asset that scripts instantiate.
        public static GameObject Prefab(GameObject go) { Unlist(go); return go; }
        public static Vector3 Acceleration { get { return Input.acceleration0; } set { Input.acceleration0 = value; } }
        public static Touch Touch(float x, float y, TouchPhase phase) { return new Touch { position = new Vector2(x, y), phase = phase }; }
        public static void Touches(params Touch[] touches) { Input.touches0 = touches; }
        public static void Axis(string name, float value) { Input.axes[name] = value; }
        public static void Hold(string button, bool held) { if (held) Input.buttonsHeld.Add(button); else Input.buttonsHeld.Remove(button); }
        // Keys, mouse clicks and GUI presses hold for the next frame only.
        public static void KeyDown(string key) { Input.keysDown.Add(key); }
        public static void MouseDown(int button) { Input.mouseDown.Add(button); }
        public static void Press(string button) { pressed.Add(button); }

        // ---- the scene ----
        internal static void Add(GameObject go) { objects.Add(go); go.inScene = true; }
        private static void Unlist(GameObject go)
        {
            objects.Remove(go);
            go.inScene = false;
            foreach (Transform child in go.transform.children) Unlist(child.gameObject);
        }
        internal static List<GameObject> Active()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in objects) if (go.active && !go.destroyed) list.Add(go);
            return list;
        }
        private static List<MonoBehaviour> Behaviours(bool activeOnly)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in activeOnly ? Active() : new List<GameObject>(objects))
                foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }
        public static string Scene { get { return Application.loadedLevelName; } }

        // Replaces every object not kept by DontDestroyOnLoad with the scene built under that name.
        public static void LoadLevel(string name)
        {
            requestedLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !Kept(go)) DestroyNow(go);
            Application.loadedLevelName = name;
            Action build;
            if (Scenes.TryGetValue(name, out build)) build();
        }
        internal static void RequestLevel(string name) { requestedLevel = name; }
        private static bool Kept(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent) if (t.gameObject.kept) return true;
            return false;
        }

        // Everything, kept objects included, goes; time, input and records start again.
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed) DestroyNow(go);
            objects.Clear();
            destroys.Clear();
            requestedLevel = null;
            Application.loadedLevelName = null;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            GUI.skin = null;
            Input.acceleration0 = Vector3.zero; Input.touches0 = new Touch[0];
            Input.axes.Clear(); Input.keysDown.Clear(); Input.buttonsHeld.Clear(); Input.mouseDown.Clear();
            pressed.Clear();
            Log.Clear(); Sounds.Clear(); Drawn.Clear(); Icons.Clear(); Urls.Clear(); Vibrations = 0;
            PlayerPrefs.Reload();
        }

        // ---- frames ----
        // Awake (and OnEnable) for every new behaviour on an active object, then Start for the
        // enabled ones, all Awakes before any Start.
        public static void StartPending()
        {
            List<MonoBehaviour> fresh;
            // Unity runs Awake and OnEnable as soon as a component is added or its object
            // instantiated. Here they wait for the next StartPending at the start of a frame.
            while ((fresh = Behaviours(true).FindAll(b => !b.awoken && !b.destroyed)).Count > 0)
                foreach (MonoBehaviour b in fresh)
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                    if (b.enabled && !b.destroyed) Call(b, "OnEnable", null);
                }
            foreach (MonoBehaviour b in Behaviours(true))
                if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.active)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
        }

        public static void Frame() { Frame(0.02f); }
        public static void Frame(float dt)
        {
            StartPending();
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            // Unity runs FixedUpdate zero or more times a frame to keep pace with fixedDeltaTime.
            // Here it runs exactly once a frame whenever time is running, and no body is moved.
            if (Time.timeScale > 0 && Time.fixedDeltaTime > 0)
            {
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                Time.deltaTime = frameDelta;
            }
            Each("Update");
            Each("LateUpdate");
            Drawn.Clear();
            // Unity may call OnGUI several times a frame, once per GUI event. Here it is called
            // once, and Drawn keeps only that pass.
            Each("OnGUI");
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
                if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
            Input.keysDown.Clear(); Input.mouseDown.Clear(); pressed.Clear();
            if (requestedLevel != null) LoadLevel(requestedLevel);
        }
        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

        private static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours(true))
                if (b.started && b.enabled && !b.destroyed && b.gameObject.active) Call(b, message, null);
        }

        internal static void ScheduleDestroy(Object o, float due) { destroys.Add(new KeyValuePair<Object, float>(o, due)); }
        private static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            Component c = o as Component;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component part in go.components.ToArray()) DestroyNow(part);
                go.destroyed = true;
                objects.Remove(go);
                go.transform.Attach(null);
            }
            else if (c != null)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                // Unity also calls OnDestroy on each destroyed behaviour that has woken. Here only
                // OnDisable is called.
                if (mb != null && mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        // ---- messages ----
        // Calls the named method, private ones included, with the argument when it takes one.
        internal static void Call(MonoBehaviour b, string name, object[] args)
        {
            Type type = b.GetType();
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
                methods[key] = m;
            }
            if (m == null) return;
            object[] pass = m.GetParameters().Length == 0 ? null : new[] { args != null ? args[0] : null };
            try { m.Invoke(b, pass); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
        internal static void Send(GameObject go, string name, object[] args)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, name, args);
        }

        // Physics: OnTriggerEnter/Stay/Exit to both sides, each given the other's collider.
        public static void Trigger(GameObject trigger, GameObject other, string phase)
        {
            Send(trigger, "OnTrigger" + phase, new object[] { other.collider });
            Send(other, "OnTrigger" + phase, new object[] { trigger.collider });
        }
        public static void Trigger(GameObject trigger, GameObject other) { Trigger(trigger, other, "Enter"); }
        // Physics: OnCollisionEnter/Stay/Exit to both sides; normal is the contact normal seen by a.
        public static void Collide(GameObject a, GameObject b, Vector3 normal, string phase)
        {
            Send(a, "OnCollision" + phase, new object[] { Hit(b, a.transform.position, normal) });
            Send(b, "OnCollision" + phase, new object[] { Hit(a, a.transform.position, -normal) });
        }
        private static Collision Hit(GameObject other, Vector3 point, Vector3 normal)
        {
            return new Collision { gameObject = other, collider = other.collider, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
        }
        // The editor's calls and the renderer's visibility messages.
        public static void Reset(MonoBehaviour b) { Call(b, "Reset", null); }
        public static void Visible(GameObject go, bool visible) { Send(go, visible ? "OnBecameVisible" : "OnBecameInvisible", null); }
        public static void DrawGizmos() { foreach (MonoBehaviour b in Behaviours(false)) Call(b, "OnDrawGizmos", null); }
        public static void Quit() { foreach (MonoBehaviour b in Behaviours(false)) if (b.awoken) Call(b, "OnApplicationQuit", null); }
    }
}
