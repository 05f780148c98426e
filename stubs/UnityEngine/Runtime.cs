// Stand-in for the Unity engine: the player loop that the host drives. It loads the scene through
// the builder the host registers, runs frames (Start, Update, coroutines, triggers, end of frame)
// and reports keys, opened URLs and quitting to the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameSeconds = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool loading;
        static bool loadPending;
        internal static double time;

        /// <summary>Builds the scene's objects; run at the first load and at every Application.LoadLevel.</summary>
        public static Action SceneBuilder;
        public static string PrefsPath;
        public static bool QuitRequested;
        public static int FrameCount;
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>A fresh start, as Unity's domain reload: no scene, scripts' static fields at their defaults,
        /// PlayerPrefs read again from PrefsPath.</summary>
        public static void Reset(string prefsPath)
        {
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); contacts.Clear();
            pendingKeys.Clear(); keys.Clear(); OpenedUrls.Clear(); Errors.Clear();
            loadPending = loading = QuitRequested = false;
            time = 0; FrameCount = 0;
            Time.timeScale = 1; AudioListener.pause = false;
            foreach (Type t in typeof(EngineHost).Assembly.GetTypes())
            {
                if (t.IsGenericTypeDefinition || (t.Namespace ?? "").StartsWith("UnityEngine")) continue;
                for (Type b = t; b != null; b = b.BaseType)
                {
                    if (b != t && !b.IsConstructedGenericType) continue;
                    foreach (FieldInfo f in b.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                }
            }
            PrefsPath = prefsPath;
            PlayerPrefs.Load();
        }

        public static void LoadFirstScene() { Load(); }

        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        public static List<GameObject> AllObjects() { return SelfAndBelow(roots); }

        /// <summary>The objects and everything under them, depth first, in hierarchy order.</summary>
        public static List<GameObject> SelfAndBelow(IEnumerable<GameObject> tops)
        {
            var all = new List<GameObject>();
            var stack = new Stack<GameObject>(tops.Reverse());
            while (stack.Count > 0)
            {
                GameObject g = stack.Pop();
                all.Add(g);
                for (int i = g.transform.children.Count - 1; i >= 0; i--) stack.Push(g.transform.children[i].gameObject);
            }
            return all;
        }

        /// <summary>One frame: pending Starts, Update, coroutines, triggers, then destroys and a pending level load.</summary>
        public static void Step()
        {
            keys.Clear(); keys.UnionWith(pendingKeys); pendingKeys.Clear();
            RunPendingStarts();
            // Only Update is sent each frame; Unity also calls FixedUpdate and LateUpdate, so
            // those methods never run here.
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.live && mb.started) Send(mb, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && FrameCount >= c.resumeFrame && time + 1e-6 >= c.resumeAt) Advance(c);
            coroutines.RemoveAll(c => c.done);
            // Overlaps are tested after Update and coroutines, with no Rigidbody needed; Unity
            // sends trigger messages from its physics step before Update, and only when one of the
            // two colliders has a Rigidbody.
            Triggers();
            keys.Clear();
            time += 0.02 * Time.timeScale;
            FrameCount++;
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            if (loadPending) Load();
        }

        /// <summary>Start, once, for every live behaviour that has not had it, including those its peers' Starts enable.</summary>
        static void RunPendingStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToList())
                    if (mb.live && !mb.started) { mb.started = any = true; Send(mb, "Start"); }
            }
        }

        internal static void RequestLoad() { loadPending = true; }

        static void Load()
        {
            loadPending = false;
            foreach (GameObject root in roots.Where(r => !r.keepOnLoad).ToList()) DestroyNow(root);
            var before = new HashSet<GameObject>(roots);
            loading = true;
            try { SceneBuilder(); } finally { loading = false; }
            foreach (GameObject root in roots.Where(r => !before.Contains(r)).ToList())
                if (root.activeInHierarchy) Activate(root);
            // The new scene's Starts run before its first frame is shown, as in Unity.
            RunPendingStarts();
        }

        internal static void QueueDestroy(Object o) { destroyQueue.Add(o); }

        /// <summary>
        /// No OnDestroy message is sent, either at Destroy or at a level load; Unity calls it on
        /// each awoken behaviour that is destroyed.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                List<GameObject> below = SelfAndBelow(new[] { go });
                foreach (GameObject g in below)
                    foreach (Component c in g.components) Forget(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform); else roots.Remove(go);
                foreach (GameObject g in below) g.destroyed = true;
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) SetLive(mb, false);
                c.gameObject.components.Remove(c);
                Forget(c);
            }
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                foreach (Coroutine co in coroutines.Where(co => co.owner == mb)) co.done = true;
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabled && mb.gameObject.activeInHierarchy) SetLive(mb, true);
        }

        internal static void SetLive(MonoBehaviour mb, bool on)
        {
            if (mb.live == on) return;
            mb.live = on;
            Send(mb, on ? "OnEnable" : "OnDisable");
        }

        /// <summary>The object has become active in the hierarchy: Awake (first time) and OnEnable, then its active children.</summary>
        internal static void Activate(GameObject go)
        {
            if (loading) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!go.activeInHierarchy) return;
                Wake(mb);
            }
            foreach (Transform child in go.transform.children.ToList())
                if (go.activeInHierarchy && child.gameObject.activeSelf) Activate(child.gameObject);
        }

        /// <summary>The object has become inactive: OnDisable, and its behaviours' coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                SetLive(mb, false);
                foreach (Coroutine co in coroutines.Where(co => co.owner == mb)) co.done = true;
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        /// <summary>Calls a message by name at any visibility, the most derived declaration.</summary>
        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            var key = (mb.GetType(), message, args.Length);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = key.Item1; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                messages[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.Where(c => c.routine == routine)) c.done = true;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Report(e); return; }
            c.resumeFrame = FrameCount + 1;
            // Any other yielded value, including a nested coroutine or IEnumerator, resumes on the
            // next frame; Unity waits for a yielded coroutine to finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
        }

        /// <summary>Enter, Stay and Exit for every pair of active, enabled colliders, one a trigger, whose boxes overlap.</summary>
        static void Triggers()
        {
            List<Collider> colliders = AllObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            Bounds[] boxes = colliders.Select(c => c.bounds).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].gameObject != colliders[j].gameObject && boxes[i].Intersects(boxes[j]))
                        now.Add(colliders[i].id < colliders[j].id ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
            foreach (var pair in now) SendPair(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in contacts.Where(p => !now.Contains(p))) SendPair(pair, "OnTriggerExit");
            contacts = now;
        }

        static void SendPair((Collider a, Collider b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (self.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy && mb.awoken) Send(mb, message, other);
        }
    }
}
