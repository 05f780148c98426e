// Stand-in for the Unity engine (not Unity itself): objects, components and the activation rules
// the scripts rely on. Only the members the scripts call, plus what the host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name; }

        public static void Destroy(Object o) { EngineHost.QueueDestroy(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component c ? c.gameObject : o as GameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return EngineHost.AllObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool active = true;

        public Transform transform { get; private set; }
        public string tag = "Untagged";

        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            transform = componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.owner = this;
            components.Add(transform);
            EngineHost.roots.Add(this);
            foreach (Type t in componentTypes.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) EngineHost.Activate(this);
            else if (was && !activeInHierarchy) EngineHost.Deactivate(this);
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                EngineHost.behaviours.Add(mb);
                if (activeInHierarchy && !EngineHost.loading) EngineHost.Wake(mb);
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            // Only an exact object name matches here; Unity also reads a name containing '/' as a
            // path down the hierarchy.
            return EngineHost.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, where Unity throws.
            return EngineHost.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.Euler(0, 0, 0);
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            // The local position is kept, so the world position moves with the new parent; Unity's
            // parent property instead keeps world position, rotation and scale.
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this); else EngineHost.roots.Remove(owner);
                parentTransform = value;
                if (value != null) value.children.Add(this); else EngineHost.roots.Add(owner);
            }
        }

        /// <summary>World position: the local positions of this object and its parents added up.</summary>
        public Vector3 position
        {
            // Unity also applies each parent's rotation and scale; here only the offsets are
            // added.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Only direct children are searched, by exact name; Unity also accepts a '/' path here.
        /// </summary>
        public Transform FindChild(string n) { return children.FirstOrDefault(c => c.name == n); }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            localRotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) EngineHost.SetLive(mb, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

        public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutine(routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool done;
    }
}
