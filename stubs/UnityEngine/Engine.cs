// Plain stand-in for the part of Unity that runs a game: scene loading through builders that the
// start registers, MonoBehaviour messages called by name, the frame loop, timed destroys and
// events, NavMeshAgent movement and trigger overlaps. Application, Time and AudioListener too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingLevel;

        public static string loadedLevelName { get; private set; }
        public static bool quit { get; internal set; }
        /// Told the name of each scene once it is loaded.
        public static Action<string> onLoad;

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy).ToArray(); } }

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// Makes the object an asset to clone from: it leaves the scene and gets no messages.
        public static GameObject Prefab(GameObject go) {
            foreach (Transform t in Hierarchy(go.transform)) objects.Remove(t.gameObject);
            return go;
        }

        /// Clears everything, persistent objects included, and loads the first scene.
        public static void Start(string scene) {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            timers.Clear();
            overlaps.Clear();
            Time.time = 0f;
            quit = false;
            AudioListener.volume = 1f;
            pendingLevel = null;
            Load(scene);
        }

        internal static void RequestLoad(string scene) { pendingLevel = scene; }

        static void Load(string scene) {
            Action build;
            if (!scenes.TryGetValue(scene, out build)) {
                Console.Error.WriteLine("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.Where(o => !o.keepOnLoad && o.transform.parent == null).ToArray()) DestroyNow(go);
            building = true;
            try { build(); } finally { building = false; }
            loadedLevelName = scene;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) Wake(go);
            if (onLoad != null) onLoad(scene);
        }

        static IEnumerable<Transform> Hierarchy(Transform t) {
            yield return t;
            foreach (Transform child in t.children.ToArray())
                foreach (Transform d in Hierarchy(child)) yield return d;
        }

        /// Awake then OnEnable on each behaviour of the active part of the hierarchy not yet awoken.
        internal static void Wake(GameObject go) {
            if (building || !objects.Contains(go) || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.awoken) continue;
                b.awoken = true;
                Call(b, "Awake");
                if (b.enabled) Call(b, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static GameObject Clone(GameObject original, Transform parent) {
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, parent, map);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        Object value = f.GetValue(c) as Object, mapped;
                        if (!ReferenceEquals(value, null) && map.TryGetValue(value, out mapped)) f.SetValue(c, mapped);
                    }
            return clone;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map) {
            GameObject go = new GameObject(original.name) { tag = original.tag, selfActive = original.selfActive };
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.SetParent(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Skip(1)) {
                Component copy = c.CloneFor(go);
                MonoBehaviour b = copy as MonoBehaviour;
                if (b != null) b.awoken = b.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        internal static void DestroyNow(Object obj) {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null) {
                obj.destroyed = true;
                ((Component)obj).gameObject.components.Remove((Component)obj);
                return;
            }
            foreach (Transform t in Hierarchy(go.transform).ToArray()) {
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components) c.destroyed = true;
                objects.Remove(t.gameObject);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        internal static void After(float seconds, Action action) {
            timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
        }

        /// Calls a message method by name, private ones included; what it throws is logged, as Unity does.
        internal static void Call(MonoBehaviour b, string name, params object[] args) {
            MethodInfo m;
            var key = (b.GetType(), name + "/" + args.Length);
            if (!methods.TryGetValue(key, out m)) {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) {
                Console.Error.WriteLine(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + e.InnerException.Message);
            }
        }

        static MonoBehaviour[] Live() {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.awoken).ToArray();
        }

        static void Each(string message) {
            foreach (MonoBehaviour b in Live()) if (b.isActiveAndEnabled) Call(b, message);
        }

        /// One frame: Start, FixedUpdate, Update, agents, triggers, due timers, then a requested load.
        public static void Step() {
            // Each frame is a fixed 0.02 s of game time and FixedUpdate runs exactly once per
            // frame. In Unity, deltaTime is the real frame time and FixedUpdate runs zero or more
            // times per frame on its own fixed step.
            Time.deltaTime = frameTime;
            foreach (MonoBehaviour b in Live())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            Each("FixedUpdate");
            Each("Update");
            foreach (NavMeshAgent agent in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<NavMeshAgent>()).ToArray())
                if (agent.enabled && agent.hasDestination && !agent.stopped)
                    agent.transform.position = Vector3.MoveTowards(agent.transform.position, agent.destination, agent.speed * frameTime);
            // Trigger messages come here, after Update, and need no Rigidbody on either side.
            // Unity sends them in the physics step before Update, and only when one of the pair
            // has a Rigidbody.
            Triggers();
            Time.time += frameTime;
            foreach (var timer in timers.Where(t => t.Key <= Time.time + 1e-4f).ToArray()) {
                timers.Remove(timer);
                timer.Value();
            }
            if (pendingLevel != null) {
                string scene = pendingLevel;
                pendingLevel = null;
                Load(scene);
            }
        }

        public static void Run(float seconds) {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--) Step();
        }

        // Colliders overlap when their centres are nearer on the ground than their radii together.
        static void Triggers() {
            Collider[] all = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++) {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    Vector3 d = a.transform.position - b.transform.position;
                    d.y = 0;
                    // Every collider, box and capsule alike, counts as a circle of its radius on
                    // the ground and height is ignored, unlike Unity's real collider shapes.
                    if (d.magnitude <= a.radius + b.radius) now.Add((a, b));
                }
            foreach (var pair in now.Where(p => !overlaps.Contains(p)).ToArray()) Send(pair, "OnTriggerEnter");
            foreach (var pair in overlaps.Where(p => !now.Contains(p)).ToArray())
                if (all.Contains(pair.Item1) && all.Contains(pair.Item2)) Send(pair, "OnTriggerExit");
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        static void Send((Collider, Collider) pair, string message) {
            pair.Item1.gameObject.SendMessage(message, pair.Item2);
            pair.Item2.gameObject.SendMessage(message, pair.Item1);
        }
    }

    public static class Application {
        public static string loadedLevelName { get { return Engine.loadedLevelName; } }
        /// Loads the scene at the end of the frame.
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        /// <summary>
        /// Unity closes the player here; this stub only sets a flag that stops Engine.Run and the
        /// program's input loop.
        /// </summary>
        public static void Quit() { Engine.quit = true; }

        /// PERSISTENT_DATA_PATH points it elsewhere.
        public static string persistentDataPath {
            get {
                // Unity's persistent path is fixed for each platform; here an environment variable
                // can set it instead.
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "shoot2survive");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class AudioListener {
        public static float volume = 1f;
    }
}
