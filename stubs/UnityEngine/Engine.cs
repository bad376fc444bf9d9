// Stand-in for the Unity engine: scene loading, the frame loop, messages, cloning and destroying.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float next, rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        internal static string pendingScene;
        internal static bool loading, inFrame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<Component> AllComponents()
        {
            return objects.ToList().SelectMany(o => o.components.ToList());
        }

        internal static Component Attach(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = go;
            go.components.Add(c);
            return c;
        }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        // Awake (once) and OnEnable for a behaviour of an active scene object, outside a scene load.
        internal static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (loading || b == null || !c.gameObject.inScene || !c.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        internal static void WakeHierarchy(GameObject go)
        {
            foreach (Transform t in go.transform.Walk().Where(t => t.gameObject.activeInHierarchy).ToList())
                foreach (Component c in t.gameObject.components.ToList()) Wake(c);
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args.Select(a => a.GetType()).ToArray(), null)
                        ?? t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[(type, message)] = m;
            }
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        static bool Live(Behaviour b) { return b && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

        internal static void Frame()
        {
            inFrame = true;
            List<Behaviour> all = AllComponents().OfType<Behaviour>().Where(b => b.awoken).ToList();
            foreach (Behaviour b in all.Where(b => !b.started))
                if (Live(b)) { b.started = true; Send(b, "Start"); }
            if (Time.timeScale > 0)
            {
                // Exactly one FixedUpdate and one Rigidbody step run per frame, whatever the
                // frame's length, while Unity runs as many fixed steps as the elapsed time needs.
                foreach (Behaviour b in all) if (Live(b)) Send(b, "FixedUpdate");
                // Rigidbodies on inactive objects are stepped as well, unlike Unity.
                foreach (Rigidbody rb in AllComponents().OfType<Rigidbody>().ToList()) rb.Step(Time.fixedDeltaTime);
            }
            foreach (Behaviour b in all) if (Live(b) && b.started) Send(b, "Update");
            Time.time += Time.deltaTime;
            foreach (Invocation i in invokes.ToList())
            {
                while (i.owner && invokes.Contains(i) && Time.time >= i.next)
                {
                    i.next += i.rate;
                    Send(i.owner, i.method);
                }
            }
            foreach (Routine r in routines.ToList())
                if (r.owner && r.owner.gameObject.activeInHierarchy && Time.time >= r.until) Resume(r);
            foreach (Behaviour b in all) if (Live(b) && b.started) Send(b, "LateUpdate");
            Input.EndFrame();
            inFrame = false;
            EndOfFrame();
        }

        internal static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                List<Object> list = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
            invokes.RemoveAll(i => !i.owner);
            routines.RemoveAll(r => !r.owner);
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadScene(s);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
            return new Coroutine();
        }

        static void Resume(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            WaitForSeconds w = r.body.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds, a nested coroutine included, resumes next
            // frame, where Unity would wait for that coroutine to finish.
            r.until = w != null ? Time.time + w.seconds : Time.time;
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            if (go != null)
            {
                // Destroyed behaviours get no OnDisable or OnDestroy here, unlike Unity.
                foreach (Transform t in go.transform.Walk().ToList())
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        internal static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            invokes.Clear();
            routines.Clear();
            destroyQueue.Clear();
            prefabs.Clear();
            Application.loadedLevelName = name;
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            foreach (GameObject go in objects.Concat(prefabs.Values.OfType<GameObject>()).ToList())
                foreach (Component c in go.transform.Walk().SelectMany(t => t.gameObject.components).ToList())
                    Serializer.Fill(c);
            List<Behaviour> live = AllComponents().OfType<Behaviour>().Where(b => b.gameObject.activeInHierarchy).ToList();
            foreach (Behaviour b in live) { b.awoken = true; Send(b, "Awake"); }
            foreach (Behaviour b in live) if (b && b.enabled) Send(b, "OnEnable");
            EndOfFrame();
        }

        internal static void RegisterPrefab(string path, Object prefab)
        {
            GameObject go = prefab as GameObject ?? ((Component)prefab).gameObject;
            foreach (Transform t in go.transform.Walk())
            {
                t.gameObject.inScene = false;
                objects.Remove(t.gameObject);
            }
            prefabs[path] = prefab;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(src, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) Serializer.Copy(c, (Component)pair.Value, map);
            copy.name = src.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (copy.activeInHierarchy) WakeHierarchy(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.active = src.active;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (Component c in src.components.Where(c => !(c is Transform)))
                map[c] = Attach(go, c.GetType());
            foreach (Transform child in src.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map);
            return go;
        }
    }

    // What Unity's serializer does to a component: which fields it keeps, and that they are never null.
    internal static class Serializer
    {
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Kept(f.FieldType))
                        yield return f;
        }

        static bool Plain(Type t) { return t.IsDefined(typeof(SerializableAttribute), false) && t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string); }

        static bool Kept(Type t)
        {
            if (t.IsArray) return Kept(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Kept(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Plain(t)
                || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        internal static void Fill(object target, int depth = 0)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type t = f.FieldType;
                object v = f.GetValue(target);
                if (v == null)
                {
                    if (t == typeof(string)) v = "";
                    else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsGenericType || Plain(t)) v = Activator.CreateInstance(t);
                    f.SetValue(target, v);
                }
                Type e = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : null;
                if (v is IList list && e != null && Plain(e))
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] == null) list[i] = Activator.CreateInstance(e);
                        Fill(list[i], depth + 1);
                    }
                else if (v != null && Plain(t)) Fill(v, depth + 1);
            }
        }

        internal static void Copy(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, Value(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabledRaw = b.enabled;
        }

        static object Value(object v, Dictionary<Object, Object> map)
        {
            if (v is Object u) return map.TryGetValue(u, out Object m) ? m : u;
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Value(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in list) copy.Add(Value(x, map));
                return copy;
            }
            object o = Activator.CreateInstance(v.GetType());
            Copy(v, o, map);
            return o;
        }
    }
}
