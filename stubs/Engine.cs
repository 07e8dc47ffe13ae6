// A plain stand-in for the Unity engine: the player loop (scenes, prefabs, messages, coroutines,
// invokes, triggers), time, input, logging and PlayerPrefs. The example player drives it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every game object of the loaded scene, children included, in creation order.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        /// <summary>The scene's behaviours, in the order they were added.</summary>
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int? pendingScene;
        static bool building;
        internal static int frameCount;

        public static int SceneIndex { get; private set; } = -1;
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>Makes the object that make() builds a prefab that Resources.Load finds under path.</summary>
        public static void RegisterResource(string path, Func<GameObject> make)
        {
            building = true;
            GameObject prefab = make();
            building = false;
            resources[path] = MakePrefab(prefab);
        }

        /// <summary>Takes the object and its children out of the scene: it gets no messages until instantiated.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (GameObject o in Tree(go))
            {
                o.prefab = true;
                Objects.Remove(o);
                behaviours.RemoveAll(b => b.gameObject == o);
            }
            return go;
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

        internal static void Register(GameObject go) => Objects.Add(go);

        internal static void RequestScene(int index) => pendingScene = index;

        /// <summary>Destroys the scene's objects and builds the scene registered under the index.</summary>
        public static void LoadScene(int index)
        {
            ClearScene();
            building = true;
            scenes[index]();
            building = false;
            SceneIndex = index;
            foreach (GameObject go in Objects.Where(o => o.transform.parent == null).ToList()) Wake(go);
        }

        static void ClearScene()
        {
            pendingScene = null;
            foreach (GameObject go in Objects.ToList()) MarkDestroyed(go);
            Objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
        }

        /// <summary>Clears the scene, resources, time and input, for a new start.</summary>
        public static void Reset()
        {
            ClearScene();
            resources.Clear();
            frameCount = 0;
            SceneIndex = -1;
            QuitRequested = false;
            Input.Clear();
        }

        /// <summary>Awake for each behaviour of a live object that has not had it, then its active children.</summary>
        internal static void Wake(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken || b.destroyed) continue;
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        static readonly string[] frameMessages = { "Start", "FixedUpdate", "Update", "LateUpdate" };

        /// <summary>The live behaviours that have any per-frame message.</summary>
        static IEnumerable<MonoBehaviour> Live() =>
            behaviours.ToList().Where(b => (b.hasFrameMessages ??= frameMessages.Any(n => Method(b.GetType(), n, 0) != null))
                && b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy);

        /// <summary>One frame of 0.02 s: Start, FixedUpdate, Update, coroutines, invokes, timed destroys, LateUpdate, then a requested scene.</summary>
        public static void Frame()
        {
            frameCount++;
            List<MonoBehaviour> toStart;
            while ((toStart = Live().Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour b in toStart) { b.started = true; Send(b, "Start"); }
            // Each Frame sends FixedUpdate exactly once, before Update. Unity may run FixedUpdate
            // zero or several times per frame, depending on the elapsed time.
            foreach (MonoBehaviour b in Live().Where(b => b.started)) Send(b, "FixedUpdate");
            foreach (MonoBehaviour b in Live().Where(b => b.started)) Send(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (c.stepFrame < frameCount && Time.time >= c.resumeAt - 1e-4f) c.Step();
            }
            foreach (var call in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(call);
                if (!call.target.destroyed) Send(call.target, call.method);
            }
            foreach (var late in destroys.Where(d => d.due <= Time.time + 1e-4f).ToList())
            {
                destroys.Remove(late);
                Destroy(late.target);
            }
            foreach (MonoBehaviour b in Live().Where(b => b.started)) Send(b, "LateUpdate");
            Input.EndFrame();
            if (pendingScene is int next) LoadScene(next);
        }

        /// <summary>The two objects' colliders meet (enter) or part: each side's behaviours get the other's collider.</summary>
        public static void Trigger(GameObject a, GameObject b, bool enter)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy) return;
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            Collider colA = a.GetComponent<Collider>(), colB = b.GetComponent<Collider>();
            foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>().ToList()) Send(m, message, colB);
            foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour>().ToList()) Send(m, message, colA);
        }

        /// <summary>Calls the named method, whatever its access and in base classes too; looked up once a type.</summary>
        internal static void Send(MonoBehaviour target, string name, params object[] args)
        {
            MethodInfo method = Method(target.GetType(), name, args.Length);
            if (method == null) return;
            // As in Unity, an exception in one script is logged and the frame goes on.
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        static MethodInfo Method(Type type, string name, int argCount)
        {
            if (!messages.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
                messages[(type, name)] = method;
            }
            return method;
        }

        public static void LogException(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }

        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = building;
            building = true;
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            building = wasBuilding;
            Wake(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType()) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform r) ((RectTransform)copy.transform).sizeDelta = r.sizeDelta;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// This copies every instance field not marked NonSerialized and not readonly, private ones
        /// included. Arrays are cloned one level deep, and any other reference, such as a List or a
        /// plain class object, is shared with the original. Unity copies only serialized fields, so
        /// a private field without SerializeField keeps its default in a Unity clone. Unity also
        /// copies serializable lists and classes by value.
        /// </summary>
        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                    object value = f.GetValue(source);
                    if (value is Object o && map.TryGetValue(o, out Object inside)) value = inside;
                    else if (value is Array array)
                    {
                        Array a = (Array)array.Clone();
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) a.SetValue(m, i);
                        value = a;
                    }
                    f.SetValue(copy, value);
                }
        }

        internal static void Destroy(Object o)
        {
            if (o is GameObject go) { go.transform.SetParent(null); MarkDestroyed(go); }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                behaviours.Remove(c as MonoBehaviour);
            }
            else if (o != null) o.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (GameObject o in Tree(go).ToList())
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
                Objects.Remove(o);
                behaviours.RemoveAll(b => b.gameObject == o);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is always 0.02 here. Unity's deltaTime varies from frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        /// <summary>
        /// The clock counts only the frames run by Frame, at 0.02 s each. For example, after 50
        /// frames it reads 1.0.
        /// </summary>
        public static float time => (float)(Engine.frameCount * 0.02);
    }

    public static class Application
    {
        /// <summary>
        /// This only sets a flag that the caller of Frame can read. Unity shuts the player down.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Engine.resources.TryGetValue(path, out Object o) ? o as T : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Only four keys exist, and their numeric values differ from Unity's. In Unity, Space is 32
    /// and Escape is 27, so casts to int differ.
    /// </summary>
    public enum KeyCode { None, Space, R, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 acceleration { get; set; }
        public static int touchCount => touches.Count;
        /// <summary>
        /// An axis name that was never set gives 0 here. Unity throws for a name that is not
        /// defined in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static Touch GetTouch(int index) => touches[index];

        public static void SetAxis(string axisName, float value) => axes[axisName] = Mathf.Clamp(value, -1f, 1f);
        /// <summary>The key is down during the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);
        /// <summary>One finger, seen in the next frame; after Began or Moved it rests, after Ended it is gone.</summary>
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            touches.Clear();
            touches.Add(new Touch { fingerId = 0, position = position, phase = phase });
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            for (int i = touches.Count - 1; i >= 0; i--)
            {
                Touch t = touches[i];
                if (t.phase == TouchPhase.Ended) touches.RemoveAt(i);
                else { t.phase = TouchPhase.Stationary; touches[i] = t; }
            }
        }

        internal static void Clear()
        {
            axes.Clear();
            keysDown.Clear();
            touches.Clear();
            acceleration = Vector3.zero;
        }
    }

    /// <summary>Saved values, kept between runs in a file in the working folder: read at first use, written on Save.</summary>
    public static class PlayerPrefs
    {
        public static string FilePath = "PlayerPrefs.txt";
        static Dictionary<string, object> data;

        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                        data[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                                   : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                return data;
            }
        }

        /// <summary>Every stored key and value, in key order.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All => Data.OrderBy(p => p.Key, StringComparer.Ordinal);

        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Data[key] = value;
        public static void SetFloat(string key, float value) => Data[key] = value;
        public static void SetString(string key, string value) => Data[key] = value;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteAll() => Data.Clear();

        /// <summary>
        /// Only this call writes the file. Unity also writes pending prefs when the application
        /// quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(FilePath, All.Select(p =>
            p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);
    }
}
