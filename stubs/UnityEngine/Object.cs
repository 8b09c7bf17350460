// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform), not the engine itself: only what the game's scripts, the other stand-ins and the
// example call, with the Unity behaviour that the scripts rely on. PlayerLoop.cs runs it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static T Instantiate<T>(T original) where T : Object { return PlayerLoop.Instantiate(original); }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { PlayerLoop.Destroy(obj); }

        /// <summary>
        /// Only a GameObject is accepted here, and the cast throws for a Component, whereas Unity
        /// also accepts a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }

        // A destroyed object counts as null, as in Unity.
        static bool IsNull(Object o) { return o is null || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        /// <summary>A new object stands at the root of the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.roots.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool wake = value && !active;
            active = value;
            // Only Awake runs on activation here; Unity also calls OnEnable and OnDisable, which
            // this player never sends.
            if (wake) PlayerLoop.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(System.Type type)
        {
            // No Awake runs here. Unity calls Awake at once when a script is added to an active
            // object, while here it waits for a scene load, Instantiate or SetActive(true).
            var component = (Component)System.Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Calls the named method on each component, with the value if it takes one
        /// parameter; a component without it is skipped.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A missing receiver is skipped silently, whereas Unity's default options log an error
            // when no component has the method.
            foreach (var component in components.ToList()) PlayerLoop.Send(component, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.SceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.SceneObjects().FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Routine> routines = new List<Routine>();

        /// <summary>Runs to the first yield at once; the rest runs in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var started = new Routine(routine);
            if (started.Step()) routines.Add(started);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)PlayerLoop.Send(this, methodName, null));
        }
    }

    internal class Routine
    {
        readonly IEnumerator body;
        double wakeAt;
        int frame;

        public Routine(IEnumerator body) { this.body = body; }

        public bool Ready { get { return PlayerLoop.frameCount > frame && PlayerLoop.time + 1e-9 >= wakeAt; } }

        public bool Step()
        {
            if (!body.MoveNext()) return false;
            var wait = body.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds waits one frame here, whereas Unity
            // waits for a yielded coroutine or enumerator to finish.
            wakeAt = wait == null ? 0 : PlayerLoop.time + wait.seconds;
            frame = PlayerLoop.frameCount;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        /// <summary>There is no world space here: the local position is kept either way.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parentTransform is null) PlayerLoop.roots.Remove(gameObject); else parentTransform.children.Remove(this);
            parentTransform = parent;
            if (parent is null) PlayerLoop.roots.Add(gameObject); else parent.children.Add(this);
        }

        /// <summary>A direct child, inactive ones too.</summary>
        public Transform FindChild(string name) { return children.FirstOrDefault(child => child.name == name); }
    }
}
