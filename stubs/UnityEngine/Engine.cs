// Stand-in for the Unity engine (not the engine itself): the frame loop that sends the scripts'
// messages, scene loading, time, input, contacts and the saved values, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the host calls to run the engine: scenes, frames, keys and contacts.</summary>
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public double due; }
        class Contact { public GameObject obj; public Collider other; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(Rect rect, Texture texture)> drawing = new List<(Rect, Texture)>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<string, Action> namedBuilders = new Dictionary<string, Action>();
        static readonly List<(Action build, AsyncOperation operation, int index)> loads = new List<(Action, AsyncOperation, int)>();
        static readonly List<Contact> contacts = new List<Contact>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static double clock;
        internal static bool building;
        internal static int sceneIndex;

        /// <summary>The scene's objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;
        /// <summary>The textures drawn by OnGUI in the last frame.</summary>
        public static IReadOnlyList<(Rect rect, Texture texture)> Drawn => drawing;
        public static bool Quit { get; internal set; }

        public static void RegisterScene(int buildIndex, Action build) => builders[buildIndex] = build;
        public static void RegisterScene(string name, Action build) => namedBuilders[name] = build;

        /// <summary>Drops every object and queued call, and puts time, sound and keys back as at start.</summary>
        public static void Reset()
        {
            objects.Clear(); toDestroy.Clear(); invokes.Clear(); coroutines.Clear(); drawing.Clear();
            loads.Clear(); contacts.Clear(); pressed.Clear(); down.Clear();
            clock = 0; Quit = false;
            Time.timeScale = 1; Time.deltaTime = 0;
            AudioListener.volume = 1; AudioListener.pause = false;
        }

        /// <summary>Loads a scene at once, as the player starts with.</summary>
        public static void LoadScene(int buildIndex)
        {
            QueueLoad(buildIndex);
            FinishLoads();
        }

        internal static AsyncOperation QueueLoad(int buildIndex)
        {
            AsyncOperation operation = new AsyncOperation();
            if (builders.TryGetValue(buildIndex, out Action build))
                loads.Add((build, operation, buildIndex));
            else
                Debug.Log("Scene with build index " + buildIndex + " couldn't be loaded");
            return operation;
        }

        internal static void QueueLoad(string name)
        {
            if (namedBuilders.TryGetValue(name, out Action build))
                loads.Add((build, null, -1));
            else
                Debug.Log("Scene '" + name + "' couldn't be loaded");
        }

        /// <summary>Advances one frame of the given length in seconds.</summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();

            foreach (Behaviour b in Live())
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (Contact c in contacts.ToList())
                if (Touching(c))
                    SendAll(c.obj, "OnTriggerStay", c.other);
            foreach (Behaviour b in Live())
                if (b.started) Send(b, "Update");

            foreach (Invocation call in invokes.Where(i => i.due <= clock + 1e-6).OrderBy(i => i.due).ToList())
            {
                // A call cancelled by an earlier one this frame is no longer in the list.
                if (invokes.Remove(call) && !call.target.destroyed)
                    Call(call.target, call.method);
            }
            // Each routine moves one step per frame whatever it yields, unlike Unity, which waits
            // out a WaitForSeconds or other yield instruction before resuming it.
            foreach (var (owner, routine) in coroutines.ToList())
                if (owner.destroyed || !owner.gameObject.activeInHierarchy || !routine.MoveNext())
                    coroutines.Remove((owner, routine));

            foreach (Behaviour b in Live())
                if (b.started) Send(b, "LateUpdate");
            drawing.Clear();
            foreach (Behaviour b in Live())
                if (b.started) Send(b, "OnGUI");

            foreach (Object obj in toDestroy.ToList())
                Remove(obj);
            toDestroy.Clear();
            FinishLoads();
            down.Clear();
        }

        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>The other object's collider starts touching the object's trigger.</summary>
        public static void Enter(GameObject obj, GameObject other)
        {
            Contact contact = new Contact { obj = obj, other = other.GetComponent<Collider>() };
            if (contact.other == null || contacts.Any(c => c.obj == obj && c.other == contact.other))
                return;
            contacts.Add(contact);
            if (Touching(contact))
                SendAll(obj, "OnTriggerEnter", contact.other);
        }

        public static void Exit(GameObject obj, GameObject other)
        {
            foreach (Contact c in contacts.Where(c => c.obj == obj && c.other.gameObject == other).ToList())
            {
                contacts.Remove(c);
                if (Touching(c))
                    SendAll(obj, "OnTriggerExit", c.other);
            }
        }

        /// <summary>The other object runs into the object's collider.</summary>
        public static void Hit(GameObject obj, GameObject other)
        {
            Contact contact = new Contact { obj = obj, other = other.GetComponent<Collider>() };
            if (contact.other != null && Touching(contact))
                SendAll(obj, "OnCollisionEnter", new Collision { gameObject = other });
        }

        /// <summary>Sends a message to every script in the scene, as the app going to the background does.</summary>
        public static void Broadcast(string message, object argument)
        {
            foreach (Behaviour b in Live())
                Send(b, message, argument);
        }

        static bool Touching(Contact c)
        {
            Collider own = c.obj.GetComponent<Collider>();
            return own != null && own.enabled && c.obj.activeInHierarchy && c.other.enabled && c.other.gameObject.activeInHierarchy;
        }

        static void FinishLoads()
        {
            while (loads.Count > 0)
            {
                var (build, operation, index) = loads[0];
                loads.RemoveAt(0);
                if (operation != null)
                {
                    foreach (GameObject go in objects.Where(o => !o.keptOnLoad && o.transform.parent == null).ToList())
                        Remove(go);
                    contacts.RemoveAll(c => c.obj.destroyed || c.other.gameObject.destroyed);
                    sceneIndex = index;
                }
                int first = objects.Count;
                building = true;
                try { build(); }
                finally { building = false; }
                foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
                    if (go.activeInHierarchy) Wake(go);
                if (operation != null)
                    operation.isDone = true;
            }
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                for (int i = go.transform.childCount - 1; i >= 0; i--)
                    Remove(go.transform.GetChild(i).gameObject);
                go.transform.parent = null;
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
            obj.destroyed = true;
            invokes.RemoveAll(i => i.target.destroyed);
        }

        internal static void Wake(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                Wake(b);
            for (int i = 0; i < go.transform.childCount; i++)
                if (go.transform.GetChild(i).gameObject.activeSelf)
                    Wake(go.transform.GetChild(i).gameObject);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled)
                Send(b, "OnEnable");
        }

        static IEnumerable<Behaviour> Live() =>
            objects.ToList().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Behaviour>().ToList())
                .Where(b => b.enabled && b.awoken && !b.destroyed);

        static void SendAll(GameObject obj, string message, object argument)
        {
            foreach (Behaviour b in obj.components.OfType<Behaviour>().ToList())
                if (b.enabled && !b.destroyed)
                    Send(b, message, argument);
        }

        static void Send(Behaviour target, string message, params object[] arguments)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(target, method.GetParameters().Length == 0 ? null : arguments);
        }

        static void Call(MonoBehaviour target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                Debug.Log("Trying to Invoke method: " + target.GetType().Name + "." + methodName + " couldn't be called.");
            else
                method.Invoke(target, null);
        }

        /// <summary>The nearest enabled, active collider's box that the ray enters within the distance.</summary>
        internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = float.MaxValue;
            Vector3 dir = direction.normalized;
            foreach (GameObject go in objects.Where(o => o.activeInHierarchy))
                foreach (Collider collider in go.components.OfType<Collider>().Where(c => c.enabled))
                {
                    // A collider that is not a BoxCollider is tested as a unit cube, and boxes are
                    // treated as axis-aligned, ignoring rotation and scale. Unity uses each
                    // collider's own shape and transform.
                    BoxCollider box = collider as BoxCollider;
                    Vector3 centre = go.transform.position + (box?.center ?? default);
                    Vector3 half = (box?.size ?? new Vector3(1, 1, 1)) * 0.5f;
                    float near = float.MinValue, far = float.MaxValue;
                    bool misses = false;
                    for (int axis = 0; axis < 3; axis++)
                    {
                        float o = origin[axis], d = dir[axis], lo = centre[axis] - half[axis], hi = centre[axis] + half[axis];
                        if (Math.Abs(d) < 1e-9f)
                        {
                            misses |= o < lo || o > hi;
                            continue;
                        }
                        float t1 = (lo - o) / d, t2 = (hi - o) / d;
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                    }
                    if (!misses && near >= 0 && near <= far && near <= maxDistance && near < best)
                    {
                        best = near;
                        hit = new RaycastHit { collider = collider };
                    }
                }
            return hit.collider != null;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>True in the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080, unlike Unity, which reports the real screen or window
        /// size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) => Engine.drawing.Add((position, image));
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Engine.Raycast(origin, direction, out hitInfo, maxDistance);
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.sceneIndex;
        public static AsyncOperation LoadLevelAsync(int index) => Engine.QueueLoad(index);
        public static void LoadLevelAdditive(string name) => Engine.QueueLoad(name);
        /// <summary>
        /// The URL is only written to the console; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
        /// <summary>
        /// Only Engine.Quit is set, where a Unity player would close.
        /// </summary>
        public static void Quit() => Engine.Quit = true;
    }

    /// <summary>Saved values, kept in a file of "key=value" lines at FilePath.</summary>
    public static class PlayerPrefs
    {
        static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static SortedDictionary<string, int> values;

        public static string FilePath
        {
            get => path;
            set { path = value; values = null; }
        }

        public static IReadOnlyDictionary<string, int> All => Values;

        static SortedDictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new SortedDictionary<string, int>(StringComparer.Ordinal);
                    if (File.Exists(path))
                        foreach (string line in File.ReadAllLines(path))
                        {
                            int at = line.LastIndexOf('=');
                            values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // The file is rewritten on every SetInt, while Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.sceneIndex };
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.QueueLoad(sceneBuildIndex);
    }
}

namespace UnityEngine.EventSystems
{
    // Imported by GameControllerScript, which uses nothing from it.
    internal static class Unused { }
}

namespace UnityEngine.Advertisements
{
    // Imported by GameControllerScript, which uses nothing from it.
    internal static class Unused { }
}
