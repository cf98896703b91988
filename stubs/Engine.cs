// Stand-in for the game engine: the frame loop (Awake, Start, FixedUpdate with physics, Update,
// coroutines, Invoke, Destroy), Instantiate's copy, scenes, time, input, logging and the
// application. Not the engine itself; written from the scripts' calls (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The engine's part: the caller builds a scene, then advances it a frame at a time.</summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame advances exactly 0.02 s of real time, unlike Unity, whose frame time varies
        /// with the machine.
        /// </summary>
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedAccumulator;
        internal static bool inFixedUpdate;
        internal static object pendingScene;

        internal class Invocation
        {
            public MonoBehaviour target; public string method; public float at, repeat;
            public Invocation(MonoBehaviour t, string m, float at, float repeat) { target = t; method = m; this.at = at; this.repeat = repeat; }
        }

        /// <summary>Makes an object outside the scene, for Instantiate to copy (a prefab).</summary>
        public static GameObject Prefab(string name, params Type[] types) => new GameObject(name, false, types);

        /// <summary>Ends every object, timer and coroutine, and resets time, input and the active scene.</summary>
        public static void Reset(string scene = null)
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
            fixedAccumulator = 0; pendingScene = null;
            Time.Reset(); Input.Clear(); Physics2D.Clear(); Application.quit = false;
            SceneManager.active = SceneManager.ByName(scene ?? SceneManager.buildList[0]);
        }

        internal static IEnumerable<GameObject> ActiveObjects() => objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        static IEnumerable<T> Live<T>() where T : Behaviour =>
            ActiveObjects().SelectMany(g => g.components.ToList()).OfType<T>().Where(c => !c.destroyed && c.enabled);

        /// <summary>Advances the game by frames.</summary>
        public static void Step(int frames = 1)
        {
            for (int f = 0; f < frames; f++) Frame();
        }

        /// <summary>Advances the game by frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / FrameTime - 1e-4));

        static void Frame()
        {
            Time.BeginFrame(FrameTime);
            AwakeAndStart();
            fixedAccumulator += Time.deltaTime;
            while (Time.timeScale > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                inFixedUpdate = true;
                foreach (MonoBehaviour m in Live<MonoBehaviour>().Where(m => m.started)) Call(m, "FixedUpdate", null, false);
                inFixedUpdate = false;
                Physics2D.Simulate(Time.fixedDeltaTime);
            }
            // No LateUpdate is called after Update in this stub, unlike Unity.
            foreach (MonoBehaviour m in Live<MonoBehaviour>().Where(m => m.started)) Call(m, "Update", null, false);
            RunInvokes();
            RunCoroutines();
            foreach (Component c in ActiveObjects().SelectMany(g => g.components.ToList())) (c as IFrameTicked)?.Tick(Time.deltaTime);
            RunDestroys();
            Input.Clear();
            if (pendingScene != null) SceneManager.Switch();
        }

        static void AwakeAndStart()
        {
            // Awake and Start run only at the start of the next frame here, unlike Unity, which
            // calls Awake as soon as an active object gets the component. OnEnable and OnDisable
            // are never called.
            var fresh = ActiveObjects().SelectMany(g => g.components.ToList()).Where(c => !c.awoken && !c.destroyed).ToList();
            foreach (Component c in fresh)
            {
                c.awoken = true;
                c.EngineAwake();
                if (c is MonoBehaviour) Call(c, "Awake", null, false);
            }
            foreach (MonoBehaviour m in Live<MonoBehaviour>().Where(m => !m.started && m.awoken).ToList())
            {
                m.started = true;
                Call(m, "Start", null, false);
            }
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToList())
            {
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (Time.time + 1e-5f < i.at || !i.target.gameObject.activeInHierarchy) continue;
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                Call(i.target, i.method, null, true);
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (co.waitUntil > Time.time + 1e-5f || (co.waitFor != null && coroutines.Contains(co.waitFor))) continue;
                Advance(co);
            }
        }

        static void Advance(Coroutine co)
        {
            co.waitUntil = 0; co.waitFor = null;
            while (co.stack.Count > 0)
            {
                bool more;
                try { more = co.stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); }
                if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
                object y = co.stack.Peek().Current;
                if (y is WaitForSeconds w) { co.waitUntil = Time.time + w.seconds; return; }
                if (y is Coroutine other) { co.waitFor = other; return; }
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                return;
            }
            coroutines.Remove(co);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            destroys.Add((obj, Time.time + t));
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToList())
            {
                if (d.at > Time.time + 1e-5f) continue;
                destroys.Remove(d);
                End(d.obj);
            }
        }

        static void End(Object obj)
        {
            if (obj is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                EndTree(g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                EndComponent(c);
            }
        }

        static void EndTree(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components) EndComponent(c);
            foreach (Transform child in g.transform.children.ToList()) EndTree(child.gameObject);
        }

        static void EndComponent(Component c)
        {
            c.destroyed = true;
            invokes.RemoveAll(i => i.target == c);
            coroutines.RemoveAll(co => co.owner == c);
        }

        internal static void EndScene()
        {
            foreach (GameObject g in objects.ToList()) if (g.transform.parent is null) EndTree(g);
            invokes.Clear(); coroutines.Clear(); destroys.Clear();
        }

        /// <summary>Calls a script's method by name, private ones too, as the engine's messages do.</summary>
        internal static object Call(Component target, string name, object[] args, bool logMissing)
        {
            Type type = target.GetType();
            int count = args?.Length ?? 0;
            if (!methods.TryGetValue((type, name + count), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= count).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[(type, name + count)] = m;
            }
            if (m == null)
            {
                if (logMissing) Debug.LogError($"Trying to call method {type.Name}.{name} that could not be found.");
                return null;
            }
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        /// <summary>Instantiate: copies an object with its children and its components' field values.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            foreach (var pair in map.ToList()) if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + "(Clone)", true) { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            if (source.transform is RectTransform r) copy.ReplaceTransform(new RectTransform { sizeDelta = r.sizeDelta });
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    /// <summary>An engine component that keeps time of its own each frame.</summary>
    internal interface IFrameTicked { void Tick(float deltaTime); }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float waitUntil;
        internal Coroutine waitFor;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        static float frameDelta;
        public static float time { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float deltaTime => Engine.inFixedUpdate ? fixedDeltaTime : frameDelta;

        internal static void BeginFrame(float real)
        {
            realtimeSinceStartup += real;
            frameDelta = real * timeScale;
            time += frameDelta;
        }

        internal static void Reset()
        {
            timeScale = 1; fixedDeltaTime = 0.02f; frameDelta = 0; time = 0; fixedTime = 0;
        }
    }

    /// <summary>
    /// Only these keys exist here, unlike Unity's full KeyCode list, but their numbers are the same
    /// as Unity's.
    /// </summary>
    public enum KeyCode { None = 0, Space = 32, A = 97, B = 98, D = 100, K = 107, S = 115, W = 119 }

    /// <summary>Input, set by the caller for the next frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>The key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); held.Add(key); }
        /// <summary>The key is held through the next frame.</summary>
        public static void HoldKey(KeyCode key) => held.Add(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        internal static void Clear() { down.Clear(); held.Clear(); axes.Clear(); }

        /// <summary>
        /// Axes return exactly the value the caller set for this frame, with no smoothing and no
        /// input devices, unlike Unity.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool anyKeyDown => down.Count > 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
        /// <summary>
        /// Draws nothing here, unlike Unity, which shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Gizmos
    {
        /// <summary>
        /// Draws nothing here, unlike Unity, which shows the sphere in the Scene view.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Event
    {
        /// <summary>
        /// Always null here, unlike Unity, where it holds the event being handled during OnGUI.
        /// </summary>
        public static Event current => null;
    }

    public static class Application
    {
        /// <summary>
        /// This is a settable field here, unlike Unity's read-only property, and its default folder
        /// is chosen by this stub.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "platformer");
        internal static bool quit;
        /// <summary>Whether Quit was called since the last Engine.Reset.</summary>
        public static bool hasQuit => quit;
        /// <summary>
        /// Only sets a flag and logs, and the frame loop keeps running, unlike Unity, which closes
        /// the built player.
        /// </summary>
        public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
    }

    /// <summary>The project's settings file: layer names and the scene build list.</summary>
    internal static class ProjectSettings
    {
        static readonly JsonElement Root =
            JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ProjectSettings.json"))).RootElement;
        internal static readonly Dictionary<string, int> Layers = Root.GetProperty("layers").EnumerateObject().ToDictionary(p => p.Name, p => p.Value.GetInt32());
        internal static readonly string[] Scenes = Root.GetProperty("scenes").EnumerateArray().Select(s => s.GetString()).ToArray();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string[] buildList => ProjectSettings.Scenes;
        internal static Scene active = ByIndex(0);

        internal static Scene ByIndex(int i) => new Scene { name = buildList[i], buildIndex = i };
        internal static Scene ByName(string n) => ByIndex(Array.IndexOf(buildList, n) is int i && i >= 0 ? i : throw new ArgumentException($"Scene '{n}' is not in the build list"));

        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => Load(ByIndex(sceneBuildIndex));
        public static void LoadScene(string sceneName) => Load(ByName(sceneName));

        /// <summary>The scene switches at the end of this frame, or of the next one for a call made between frames.</summary>
        static void Load(Scene s)
        {
            Engine.pendingScene = s;
            Debug.Log("LoadScene " + s.name);
        }

        internal static void Switch()
        {
            // Switching only ends the old scene's objects and changes the active scene. No objects
            // of the new scene are created, unlike Unity, which loads the scene's saved contents.
            active = (Scene)Engine.pendingScene;
            Engine.pendingScene = null;
            Engine.EndScene();
        }
    }
}
