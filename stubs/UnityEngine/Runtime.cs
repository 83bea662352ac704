// Stand-in for the engine's player loop: messages in Unity's order, coroutines, destruction, scene loading,
// simulated time. The host (host/) drives it: it registers the scene builder and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int waitFrame = -1;
        internal float resumeAt = -1;
        internal Coroutine waitFor;
        internal CustomYieldInstruction custom;
        internal void Stop() { done = true; owner.coroutines.Remove(this); }
    }

    public static class Runtime
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int suspend;
        static string pendingScene;
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

        /// <summary>Builds the named scene (the host's scene table); false when there is no such scene.</summary>
        public static Func<string, bool> SceneBuilder;
        /// <summary>The scenes in build order (for LoadScene(int) and buildIndex).</summary>
        public static List<string> BuildScenes = new List<string>();
        /// <summary>Exceptions thrown by scripts (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool Quitted { get; internal set; }
        internal static string ActiveScene { get; private set; } = "";

        /// <summary>Empties the scene and the resources, sets time to 0: a fresh player.</summary>
        public static void Reset()
        {
            if (!Quitted && roots.Count > 0) Quit();  // the app that ran before ends as an app does
            foreach (var g in roots.ToList()) DestroyNow(g);
            roots.Clear(); toDestroy.Clear(); resources.Clear(); Exceptions.Clear();
            pendingScene = null; ActiveScene = ""; Quitted = false; suspend = 0;
            Time.time = 0; Time.frameCount = 0;
            Input.Clear();
        }

        public static IReadOnlyList<GameObject> Roots => roots.ToList();
        public static GameObject NewAsset(string name) => new GameObject(name, true);
        public static void AddResource(string path, Object asset) => resources[path] = asset;

        internal static IEnumerable<GameObject> SceneObjects() => roots.ToList().SelectMany(Subtree);
        internal static IEnumerable<GameObject> Subtree(GameObject g)
        {
            yield return g;
            foreach (var c in g.transform.children.ToList())
                foreach (var x in Subtree(c.gameObject)) yield return x;
        }
        static IEnumerable<MonoBehaviour> Behaviours(GameObject g) => Subtree(g).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        static IEnumerable<MonoBehaviour> AllBehaviours() => roots.ToList().SelectMany(Behaviours);

        /// <summary>The object at a path or of a name, as Find, but making nothing (for the host's commands).</summary>
        public static GameObject Lookup(string path)
        {
            var parts = path.Trim('/').Split('/');
            var g = SceneObjects().Where(o => o.name == parts[0] && !o.destroyed && (parts.Length == 1 || o.transform.parentT == null))
                .OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
            for (int i = 1; i < parts.Length && g != null; i++)
                g = g.transform.children.Select(c => c.gameObject).FirstOrDefault(c => c.name == parts[i] && !c.destroyed);
            return g;
        }

        internal static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                var root = roots.FirstOrDefault(r => r.name == parts[0] && !r.destroyed);
                if (root == null) return null;
                return parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject;
            }
            var all = SceneObjects().Where(g => g.name == name && !g.destroyed).ToList();
            return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
        }

        // ---- messages ----
        public static object Send(Object target, string message, params object[] args)
        {
            var t = target.GetType();
            if (!methods.TryGetValue((t, message), out var m))
            {
                for (var k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
                    m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[(t, message)] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }
        internal static void LogException(Exception e)
        {
            lock (Exceptions) Exceptions.Add(e);
            Console.Error.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        static void Activate(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy) { b.enabledCalled = true; Send(b, "OnEnable"); }
        }
        static void Deactivate(MonoBehaviour b, bool stopCoroutines)
        {
            if (b.enabledCalled) { b.enabledCalled = false; Send(b, "OnDisable"); }
            if (stopCoroutines) b.StopAllCoroutines();
        }
        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b && suspend == 0 && c.gameObject.activeInHierarchy) Activate(b);
        }
        internal static void RefreshActive(GameObject g)
        {
            if (suspend > 0 || g.isAsset) return;
            foreach (var b in Behaviours(g).ToList())
            {
                if (b.gameObject.activeInHierarchy) Activate(b);
                else Deactivate(b, true);
            }
        }
        internal static void EnabledChanged(Behaviour c)
        {
            if (!(c is MonoBehaviour b) || suspend > 0 || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Activate(b); else Deactivate(b, false);
        }

        // ---- destruction ----
        internal static void Destroy(Object obj, float t) => toDestroy.Add((obj, Time.time + t));
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                var all = Subtree(g).ToList();
                var bs = all.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
                foreach (var b in bs) Deactivate(b, true);
                foreach (var b in bs) if (b.awoken) Send(b, "OnDestroy");
                foreach (var b in bs) b.StopAllCoroutines();
                foreach (var o in all) { o.destroyed = true; foreach (var c in o.components) c.destroyed = true; }
                if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform); else roots.Remove(g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b) { Deactivate(b, true); if (b.awoken) Send(b, "OnDestroy"); }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- instantiate ----
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3 pos, Quaternion rot, bool setPos = false)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // An object that is neither a GameObject nor a Component comes back as a memberwise
            // copy, so its arrays, lists and other references are shared with the original, where
            // Unity's Instantiate copies serialized fields into new ones.
            if (src == null) return original.ShallowCopy();
            var map = new Dictionary<object, object>();
            suspend++;
            GameObject dst;
            try
            {
                dst = CloneTree(src, map);
                foreach (var kv in map.ToList())
                    if (kv.Key is MonoBehaviour from) CopyFields(from, (MonoBehaviour)kv.Value, map);
                dst.name = src.name + "(Clone)";
                if (parent != null) dst.transform.SetParent(parent, worldStays);
                if (setPos) { dst.transform.position = pos; dst.transform.rotation = rot; }
            }
            finally { suspend--; }
            RefreshActive(dst);
            return original is GameObject ? dst : (Object)map[original];
        }
        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            dst.activeSelfFlag = src.activeSelfFlag;
            RectTransform s = (RectTransform)src.transform, d = (RectTransform)dst.transform;
            d.localPosition = s.localPosition; d.localRotation = s.localRotation; d.localScale = s.localScale;
            d.sizeDelta = s.sizeDelta; d.anchorMin = s.anchorMin; d.anchorMax = s.anchorMax; d.pivot = s.pivot;
            map[src] = dst; map[s] = d;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                Component n = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.ShallowCopy();
                n.gameObject = dst; n.destroyed = false;
                if (n is MonoBehaviour nb) { nb.awoken = nb.started = nb.enabledCalled = false; nb.enabled = ((MonoBehaviour)c).enabled; }
                dst.components.Add(n);
                map[c] = n;
            }
            foreach (var ch in src.transform.children)
            {
                var cc = CloneTree(ch.gameObject, map);
                roots.Remove(cc);
                cc.transform.parentT = d;
                d.children.Add(cc.transform);
            }
            return dst;
        }
        static void CopyFields(MonoBehaviour from, MonoBehaviour to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every non-readonly public or [SerializeField] instance field is copied
                    // whatever its type, so a Dictionary or another type Unity cannot serialize
                    // reaches the clone by reference, where Unity would leave it at the value a
                    // new script starts with.
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out var m)) return m;
            if (v is Array a)
            {
                var r = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) r.SetValue(Remap(a.GetValue(i), map), i);
                return r;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) r.Add(Remap(x, map));
                return r;
            }
            // Anything not in the map, such as an instance of a [Serializable] class, is shared
            // with the original, where Unity's clone gets its own copy.
            return v;
        }

        // ---- coroutines ----
        internal static void Step(Coroutine c)
        {
            c.waitFrame = -1; c.resumeAt = -1; c.waitFor = null; c.custom = null;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); c.Stop(); return; }
            if (!more) { c.Stop(); return; }
            switch (c.routine.Current)
            {
                case WaitForSeconds w: c.resumeAt = Time.time + w.seconds; break;
                case Coroutine n: c.waitFor = n; break;
                case CustomYieldInstruction y: c.custom = y; break;
                case IEnumerator e: c.waitFor = c.owner.StartCoroutine(e); break;
                default: c.waitFrame = Time.frameCount; break;
            }
        }
        static bool Ready(Coroutine c)
        {
            if (c.waitFor != null) return c.waitFor.done;
            if (c.custom != null) return !c.custom.keepWaiting;
            if (c.resumeAt >= 0) return Time.time >= c.resumeAt - 1e-4f;
            return c.waitFrame < Time.frameCount;
        }

        // ---- the frame ----
        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        public static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            foreach (var b in AllBehaviours().OrderBy(x => x.order).ToList())
                if (!b.started && Live(b))
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator e) b.StartCoroutine(e);
                }
            // FixedUpdate runs exactly once a frame, before Update; Unity runs it on its own fixed
            // timestep, zero or more times a frame.
            foreach (var b in AllBehaviours().Where(x => x.started).ToList()) if (Live(b)) Send(b, "FixedUpdate");
            foreach (var b in AllBehaviours().Where(x => x.started).ToList()) if (Live(b)) Send(b, "Update");
            foreach (var b in AllBehaviours().ToList())
                foreach (var c in b.coroutines.ToList())
                    if (!c.done && !b.destroyed && b.gameObject.activeInHierarchy && Ready(c)) Step(c);
            foreach (var b in AllBehaviours().Where(x => x.started).ToList()) if (Live(b)) Send(b, "LateUpdate");
            foreach (var d in toDestroy.Where(d => d.at <= Time.time + 1e-4f).ToList()) { toDestroy.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadNow(s); }
        }

        internal static void RequestScene(string name) => pendingScene = name;
        /// <summary>Loads a scene now: objects not kept go, the scene table builds the new one, then Awake/OnEnable.</summary>
        public static void LoadNow(string name)
        {
            foreach (var g in roots.ToList()) if (!g.keep) DestroyNow(g);
            suspend++;
            bool ok;
            try { ActiveScene = name; ok = SceneBuilder != null && SceneBuilder(name); }
            finally { suspend--; }
            if (!ok) Debug.LogError("Scene '" + name + "' couldn't be loaded (not in the host's scene tables)");
            foreach (var g in roots.ToList()) RefreshActive(g);
            int index = Math.Max(0, BuildScenes.IndexOf(name));
            foreach (var b in AllBehaviours().ToList()) if (Live(b)) Send(b, "OnLevelWasLoaded", index);
        }
        public static void Quit()
        {
            foreach (var b in AllBehaviours().ToList()) if (Live(b)) Send(b, "OnApplicationQuit");
            // Only OnApplicationQuit is sent and the flag set: objects stay alive and get no
            // OnDisable or OnDestroy, which Unity sends as the player shuts down, and Frame still
            // runs if called afterwards.
            Quitted = true;
        }
    }
}
