// Stand-in for the Unity engine: the frame loop that the host drives, time, scene loading, input, the
// log, PlayerPrefs and the other static services the game's scripts call.
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: one Frame call runs one frame of the engine.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object target, float time)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading, inFixedStep;
        internal static float frameDelta, fixedTimeLeft;
        internal static int sceneToLoad = -1;
        internal static KeyCode? keyUp;
        internal static Vector2? click;
        static KeyCode? keyToRelease;
        static Vector2? clickToGive;

        /// <summary>The key counts as released in the next frame.</summary>
        public static void ReleaseKey(KeyCode key) => keyToRelease = key;
        /// <summary>The next frame's OnGUI buttons see a click at this point.</summary>
        public static void Click(Vector2 point) => clickToGive = point;
        public static IEnumerable<GameObject> All => objects.ToArray();

        public static void Reset()
        {
            ClearScene();
            Time.time = Time.timeSinceLevelLoad = fixedTimeLeft = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            sceneToLoad = -1;
            keyToRelease = null;
            clickToGive = null;
            SceneManager.Reset();
            Application.Reset();
            PlayerPrefs.Open(null);
            AudioListener.pause = false;
            AdsManager.Instance = new AdsManager();
            Monetization.Monetization.ready = true;
            Monetization.Monetization.result = Monetization.ShowResult.Finished;
        }

        /// <summary>Runs one frame; true when it ended with a scene load.</summary>
        public static bool Frame(float seconds)
        {
            keyUp = keyToRelease;
            click = clickToGive;
            keyToRelease = null;
            clickToGive = null;
            frameDelta = seconds * Time.timeScale;
            Time.time += frameDelta;
            Time.timeSinceLevelLoad += frameDelta;
            StartAll();
            if (Time.timeScale > 0)
            {
                fixedTimeLeft += frameDelta;
                inFixedStep = true;
                while (fixedTimeLeft >= Time.fixedDeltaTime)
                {
                    fixedTimeLeft -= Time.fixedDeltaTime;
                    Each("FixedUpdate");
                    Physics.Step();
                }
                inFixedStep = false;
            }
            foreach (var i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
                if (invokes.Remove(i) && i.target) Send(i.target, i.method);
            StartAll();
            Each("Update");
            GUI.drawn.Clear();
            Each("OnGUI");
            foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (d.target is GameObject go) DestroyNow(go);
                else if (d.target is Component c && d.target) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            keyUp = null;
            click = null;
            if (sceneToLoad < 0) return false;
            LoadScene();
            return true;
        }

        static void LoadScene()
        {
            ClearScene();
            SceneManager.active = new Scene { buildIndex = sceneToLoad };
            sceneToLoad = -1;
            Time.timeSinceLevelLoad = 0;
            Debug.Log("Scene " + SceneManager.active.buildIndex + " loaded");
            loading = true;
            try { SceneManager.Loaded(); }
            finally { loading = false; }
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && go.activeInHierarchy) Wake(go);
        }

        /// <summary>Destroys every object, with its pending invokes, destroys, contacts and GUI records.</summary>
        static void ClearScene()
        {
            foreach (var go in objects.ToArray()) DestroyNow(go);
            invokes.Clear();
            doomed.Clear();
            Physics.Reset();
            GUI.drawn.Clear();
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(go => go.activeInHierarchy);

        /// <summary>Awake for the object and its active children, once each.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            foreach (var child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Running() =>
            Active().ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.enabled);

        static void StartAll()
        {
            MonoBehaviour[] waiting;
            while ((waiting = Running().Where(b => !b.started).ToArray()).Length > 0)
                foreach (var b in waiting)
                    if (!b.started) { b.started = true; Send(b, "Start"); }
        }

        static void Each(string message)
        {
            foreach (var b in Running().ToArray())
                if (b && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
        }

        /// <summary>Calls the named method, public or not, as the engine does; false when there is none.</summary>
        internal static bool Send(MonoBehaviour target, string name, object arg = null)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            if (m == null) return false;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                var inner = e.InnerException;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n')[0].Trim());
            }
            return true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        /// <summary>In FixedUpdate the fixed step, as in the engine.</summary>
        public static float deltaTime => Engine.inFixedStep ? fixedDeltaTime : Engine.frameDelta;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600 in this stub; Unity reports the real window or screen size.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    /// <summary>
    /// Only Escape exists here; Unity's KeyCode names every key and button.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Engine.keyUp == key;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>The maximum is left out.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        /// <summary>
        /// The maximum is never returned here, since NextDouble stays below 1; Unity's float Range
        /// can return the maximum.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        static readonly List<(string text, int count)> held = new List<(string, int)>();

        public static void Log(object message) => Line("" + message);
        public static void LogWarning(object message) => Line("Warning: " + message);
        public static void LogError(object message) => Line("Error: " + message);
        /// <summary>
        /// Both do nothing here; in the Unity editor they draw lines in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }

        /// <summary>
        /// A line that repeats while it is among the last four distinct lines prints once, with its count, so
        /// that lines printed every frame do not flood the output.
        /// </summary>
        static void Line(string text)
        {
            int i = held.FindIndex(h => h.text == text);
            if (i >= 0) { held[i] = (text, held[i].count + 1); return; }
            if (held.Count == 4) Flush();
            held.Add((text, 1));
        }

        /// <summary>Prints the lines held back.</summary>
        public static void Flush()
        {
            foreach (var (text, count) in held) Console.WriteLine(count > 1 ? text + " (x" + count + ")" : text);
            held.Clear();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        /// <summary>Names the file that Save writes, and reads it back; null keeps them in memory only.</summary>
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                    values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            // Writes key=value lines to the file given to Open, or nothing when none was given;
            // Unity keeps prefs in a per-platform store and also saves them on quit.
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static event Action quitting;
        internal static void Reset() => quitting = null;
        public static void OpenURL(string url) => Debug.Log("Open " + url);
        /// <summary>
        /// Only raises quitting and returns, and the host ends its command loop on that event;
        /// Unity shuts the player down, and ignores Quit in the editor.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        internal static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => active;
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
        internal static void Loaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);

        internal static void Reset()
        {
            sceneLoaded = null;
            active = new Scene();
        }
    }
}
