// Stand-in for the Unity engine's object model (Object, Component, MonoBehaviour, GameObject,
// Transform) and for its engine loop (Engine), with only the members the game's scripts call and
// what the host needs to load scenes and run frames. Nothing is drawn and there is no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every scene object in one list that Engine.Step walks each frame, finding Awake,
    /// Start, Update and scheduled methods by name through reflection. Unlike Unity, AddComponent
    /// on a live object calls neither Awake nor OnEnable. A component wakes only when
    /// SetActive(true), a scene load or Instantiate reaches its object.
    /// </summary>
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed here, at once and together with its children. Unity
            // also destroys a component passed to it, and it defers destruction to the end of the
            // frame.
            if (obj is GameObject) Engine.Remove((GameObject)obj);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = Engine.Clone(original as GameObject, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Wake(clone);
            return clone as T;
        }

        /// <summary>
        /// Returns the first match even on an inactive object, whereas Unity skips inactive
        /// objects.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects.ToArray())
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) return c;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, started;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            copy.awake = copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, null, time); }
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Pending { owner = this, routine = routine }); }
        public void StopCoroutine(IEnumerator routine) { Engine.pending.RemoveAll(p => p.routine == routine); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Deactivating calls no OnDisable, and reactivating calls no second OnEnable, because
            // Wake skips components that are already awake. Unity calls both on every change.
            activeSelf = value;
            if (value) Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        /// <summary>Calls the named method, public or not, on every component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;

        public Transform parent
        {
            get { return mParent; }
            set
            {
                // The local position is kept, so the world position moves with the new parent.
                // Unity's parent setter keeps the world position instead.
                if (mParent != null) mParent.children.Remove(this);
                mParent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }
        /// <summary>
        /// Matches a direct child's name only, whereas Unity's Transform.Find also follows "a/b"
        /// paths.
        /// </summary>
        public Transform Find(string n) { return children.Find(c => c.gameObject.name == n); }
        public Transform GetChild(int index) { return children[index]; }
        public int childCount { get { return children.Count; } }
    }

    /// <summary>
    /// The engine loop: the loaded scene's objects, scene loads, frames, Invoke and coroutines.
    /// Time is kept in whole milliseconds so that waits end on the frame they are due.
    /// </summary>
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public long due, frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> pending = new List<Pending>();
        internal static readonly List<string> sceneNames = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int activeScene = -1;
        static int requestedScene = -1;
        static AsyncOperation operation;
        static long now, frame;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        internal static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders.Add(build);
        }

        internal static AsyncOperation Request(int index)
        {
            requestedScene = index;
            return operation = new AsyncOperation();
        }

        /// <summary>Keeps a template object out of the scene; only its clones are woken.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>One frame: a requested scene loads, then Start, Update, due Invokes and coroutines.</summary>
        public static void Step(float seconds)
        {
            if (requestedScene >= 0) Load();
            long delta = (long)Math.Round(seconds * Time.timeScale * 1000);
            now += delta;
            frame++;
            Time.time = now / 1000f;
            Time.deltaTime = delta / 1000f;
            foreach (Component c in Live())
                if (!c.started && objects.Contains(c.gameObject))
                {
                    c.started = true;
                    Call(c, "Start", null);
                }
            foreach (Component c in Live())
                if (c.started && objects.Contains(c.gameObject)) Call(c, "Update", null);
            foreach (Pending p in pending.ToArray())
            {
                if (p.due > now || p.frame > frame || !pending.Remove(p) || !objects.Contains(p.owner.gameObject)) continue;
                if (p.routine != null) Resume(p);
                else Call(p.owner, p.method, null);
            }
        }

        static void Load()
        {
            int index = requestedScene;
            AsyncOperation done = operation;
            requestedScene = -1;
            objects.Clear();
            pending.Clear();
            activeScene = index;
            Console.WriteLine("Scene loaded: " + sceneNames[index]);
            builders[index]();
            foreach (GameObject go in objects.ToArray()) Wake(go);
            if (done != null) done.isDone = true;
        }

        /// <summary>The woken scripts of active objects: only scripts have Start and Update.</summary>
        static List<Component> Live()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy) live.AddRange(go.components.FindAll(c => c.awake && c is MonoBehaviour));
            return live;
        }

        internal static void Wake(GameObject go)
        {
            if (!objects.Contains(go) || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.awake) continue;
                c.awake = true;
                Call(c, "Awake", null);
                Call(c, "OnEnable", null);
            }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static void Remove(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float seconds)
        {
            pending.Add(new Pending { owner = owner, method = method, routine = routine, due = now + (long)Math.Round(seconds * 1000), frame = frame + 1 });
        }

        /// <summary>Runs a coroutine to its next yield and books when it goes on.</summary>
        internal static void Resume(Pending p)
        {
            if (!p.routine.MoveNext()) return;
            WaitForSeconds wait = p.routine.Current as WaitForSeconds;
            Schedule(p.owner, null, p.routine, wait == null ? 0 : wait.seconds);
        }

        internal static void Call(Component c, string name, object arg)
        {
            MethodInfo m;
            if (!methods.TryGetValue((c.GetType(), name), out m))
                methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }
    }
}
