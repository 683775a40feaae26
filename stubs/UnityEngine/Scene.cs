// Stand-in for Unity's engine core (UnityEngine.dll): objects, components, transforms, messages and
// the frame loop. Unity is not rebuilt; this keeps a scene in memory and calls the game's messages.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every non-asset GameObject in the static Engine.objects list and drives scripts
    /// through reflection. Engine.Frame sleeps to the target rate, or to 30 frames a second when
    /// none is set, and then advances Time. It then collects the MonoBehaviours of active objects
    /// and runs Awake, Start, Update, FixedUpdate and LateUpdate in that order, runs the Invoke
    /// calls that are due, and clears the pressed key. Transforms hold a parent link and a child
    /// list, and world position and rotation are derived along that chain. Reset clears all of this
    /// state.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Only the transform values, the tag and the child objects are copied here, so a clone has
        /// no components besides its Transform. Unity clones every component.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = source.CloneInto(null);
            copy.name = source.name + "(Clone)";
            return copy;
        }

        /// <summary>
        /// Destroy acts at once here, removing the object and calling OnDestroy during the call,
        /// whereas Unity delays destruction until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.Remove();
            else if (obj is Component c && !c.destroyed)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                Engine.Call(c, "OnDestroy");
            }
        }

        public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return (a ? (b ? ReferenceEquals(a, b) : false) : !b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!asset) Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
        public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
        public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
        public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray()) received |= Engine.Call(c, methodName);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject CloneInto(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            copy.transform.parent = parent;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.CloneInto(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            transform.parent = null;
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component c in components.ToArray()) { c.destroyed = true; Engine.Call(c, "OnDestroy"); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public override string ToString() { return null; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () => Engine.Call(this, methodName)));
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;

        public Transform parent
        {
            get { return mParent; }
            set
            {
                if (mParent != null) mParent.children.Remove(this);
                mParent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parent == null ? p : parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(target.position - position, worldUp);
        }

        public override string ToString()
        {
            string s = "";
            if (position != Vector3.zero) s += " at " + position;
            if (localScale != Vector3.one) s += " scale " + localScale;
            if (localRotation != Quaternion.identity) s += " rotation " + eulerAngles;
            return s.Length == 0 ? null : "Transform" + s;
        }
    }

    /// <summary>The stand-in's own frame loop and scene list (Unity runs these itself).</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
        public static readonly List<string> errors = new List<string>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrame;

        /// <summary>Empties the scene and puts time, input and screen back as at launch.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            errors.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            Application.targetFrameRate = -1;
            Application.quitRequested = false;
            Input.pressedKey = KeyCode.None;
            Screen.width = 1920;
            Screen.height = 1080;
            lastFrame = clock.Elapsed.TotalSeconds;
        }

        public static void Frame()
        {
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            double wait = lastFrame + 1.0 / rate - clock.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            double now = clock.Elapsed.TotalSeconds;
            Time.deltaTime = (float)Math.Min(now - lastFrame, 1.0 / 3) * Time.timeScale;
            Time.time += Time.deltaTime;
            lastFrame = now;

            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Component c in o.components.ToArray())
                        if (c is MonoBehaviour m) live.Add(m);
            foreach (MonoBehaviour m in live) Wake(m);
            foreach (MonoBehaviour m in live)
                if (m.enabled && !m.started && m) { m.started = true; Call(m, "Start"); }
            // FixedUpdate runs exactly once per frame here, between Update and LateUpdate, while
            // Unity calls it on its own fixed timestep, zero or more times in a frame.
            foreach (string message in new[] { "Update", "FixedUpdate", "LateUpdate" })
                foreach (MonoBehaviour m in live)
                    if (m.enabled && m.started && m) Call(m, message);
            foreach (KeyValuePair<float, Action> due in invokes.FindAll(i => i.Key <= Time.time))
            {
                invokes.Remove(due);
                due.Value();
            }
            Input.pressedKey = KeyCode.None;
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; Call(m, "Awake"); }
        }

        /// <summary>Calls a message, public or private, as Unity does; an exception is logged, not thrown.</summary>
        public static bool Call(Component target, string method)
        {
            MethodInfo info = null;
            for (Type t = target.GetType(); info == null && t != null; t = t.BaseType)
                info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (info == null) return false;
            try { info.Invoke(target, null); }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException.ToString());
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
    }
}
