// Stand-in for the Unity player that runs the scripts: the scenes registered in build order, scene
// loading, the frame (Awake, Start, Update, coroutines, destruction at the end of the frame),
// Instantiate, and the static services that the scripts call (Application, Time, Screen, Debug,
// Random). The host (example/) registers the scenes, boots and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<string> buildOrder = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string nextScene;
        internal static double time;
        internal static int frameCount;

        /// <summary>The root objects of the running scene, those that DontDestroyOnLoad kept first.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        public static void Register(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) buildOrder.Add(name);
            scenes[name] = build;
        }

        /// <summary>Starts the application afresh at the first scene in build order.</summary>
        public static void Boot()
        {
            roots.Clear();
            doomed.Clear();
            nextScene = null;
            time = 0;
            frameCount = 0;
            Application.targetFrameRate = -1;
            Load(buildOrder[0]);
        }

        /// <summary>Takes a built object out of the scene, as a prefab asset.</summary>
        public static GameObject Prefab(GameObject asset)
        {
            roots.Remove(asset);
            return asset;
        }

        internal static void LoadLevel(string name)
        {
            if (scenes.ContainsKey(name)) nextScene = name;
            else Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build");
        }

        static void Load(string name)
        {
            foreach (var go in roots.Where(go => !go.keep).ToList()) DestroyNow(go);
            scenes[name]();
            foreach (var go in roots.ToList()) Wake(go);
        }

        public static void Frame()
        {
            if (nextScene != null)
            {
                var name = nextScene;
                nextScene = null;
                Load(name);
            }
            frameCount++;
            time += Time.deltaTime;
            var behaviours = Behaviours(SceneObjects()).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                if (!Running(b) || !b.enabled) continue;
                b.started = true;
                Send(b, "Start", null);
            }
            // Only Start and Update are sent each frame; Unity also calls FixedUpdate and
            // LateUpdate, which never run here.
            foreach (var b in behaviours)
            {
                if (Running(b) && b.enabled && b.started) Send(b, "Update", null);
            }
            foreach (var b in behaviours)
            {
                foreach (var routine in b.routines.ToList())
                {
                    if (!Running(b)) b.routines.Clear();
                    else if (routine.Ready && !routine.Step()) b.routines.Remove(routine);
                }
            }
            foreach (var o in doomed.ToList()) DestroyNow(o);
            doomed.Clear();
        }

        /// <summary>The app goes to the background (true) or comes back (false).</summary>
        public static void Pause(bool paused)
        {
            foreach (var b in Behaviours(SceneObjects()).ToList()) Send(b, "OnApplicationPause", paused);
        }

        public static void Quit()
        {
            foreach (var b in Behaviours(SceneObjects()).ToList()) Send(b, "OnApplicationQuit", null);
            PlayerPrefs.Save();
        }

        static bool Running(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return roots.ToList().SelectMany(Tree);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));
        }

        static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects)
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>());
        }

        /// <summary>Awake, once, for each behaviour of an active object in the scene.</summary>
        internal static void Wake(GameObject go)
        {
            var root = go;
            while (!(root.transform.parent is null)) root = root.transform.parent.gameObject;
            if (!roots.Contains(root)) return;
            foreach (var b in Behaviours(Tree(go)).ToList())
            {
                if (b.awoken) continue;
                b.awoken = true;
                Send(b, "Awake", null);
            }
        }

        /// <summary>Calls a method found by name, private ones too, with the value if it takes one
        /// parameter; returns what it returns, or null when there is no such method.</summary>
        internal static object Send(object target, string method, object value)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, method), out var found))
            {
                for (var t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
                }
                methods[(type, method)] = found;
            }
            if (found == null) return null;
            var args = found.GetParameters().Length == 1 ? new[] { value } : null;
            return found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Destroy(Object obj)
        {
            if (obj) doomed.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            // No OnDisable or OnDestroy is sent to destroyed behaviours here, unlike Unity.
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var go = (GameObject)obj;
            if (go.transform.parent is null) roots.Remove(go); else go.transform.parent.children.Remove(go.transform);
            foreach (var part in Tree(go).ToList())
            {
                part.destroyed = true;
                part.components.ForEach(c => c.destroyed = true);
            }
        }

        /// <summary>Copies an object with its children and components. References to objects
        /// inside the copied tree point at their copies; all others stay as they are.</summary>
        internal static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var source = original as GameObject ?? ((Component)(object)original).gameObject;
            var copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    if (t == typeof(MonoBehaviour)) continue;
                    // Every instance field below MonoBehaviour is copied, private ones too,
                    // whereas Unity copies only serialized fields and leaves the others as a new
                    // instance has them.
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                    }
                }
            }
            Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.SetActive(source.activeSelf);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                map[component] = go.AddComponent(component.GetType());
            }
            foreach (var child in source.transform.children)
            {
                Clone(child.gameObject, map).transform.SetParent(go.transform, false);
            }
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Object[] array)
            {
                var copies = (Object[])array.Clone();
                for (int i = 0; i < copies.Length; i++) copies[i] = (Object)Remap(copies[i], map);
                return copies;
            }
            // Listeners added with AddListener are copied and rebound here; in Unity such runtime
            // listeners are not serialized, so a clone has none of them.
            if (value is UnityEvent e)
            {
                var remapped = new UnityEvent();
                foreach (var call in e.calls)
                {
                    var target = call.Target as Object;
                    remapped.AddListener(target != null && map.ContainsKey(target)
                        ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), map[target], call.Method)
                        : call);
                }
                return remapped;
            }
            // Any other reference, such as a List or an int array, is shared by the original and
            // the copy, whereas Unity gives the copy its own serialized lists and arrays.
            return value;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Always LinuxPlayer here, whatever the host; Unity reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }

        /// <summary>The folder that PERSISTENT_DATA_PATH names, else one in the working directory.</summary>
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "PersistentData"); }
        }

        /// <summary>The scene loads at the start of the next frame; names match ignoring case.</summary>
        public static void LoadLevel(string name) { PlayerLoop.LoadLevel(name); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Time
    {
        public static float time { get { return (float)PlayerLoop.time; } }

        /// <summary>A frame lasts 1 / Application.targetFrameRate seconds, 1/30 while it is not set.</summary>
        public static float deltaTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The maximum is excluded; a minimum above the maximum gives (maximum, minimum].</summary>
        public static int Range(int min, int max) { return min <= max ? random.Next(min, max) : random.Next(max + 1, min + 1); }
        /// <summary>
        /// NextDouble stays below 1, so the maximum is in effect excluded, whereas Unity's float
        /// Range includes it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }
}
