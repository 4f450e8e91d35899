// Stand-in for the game engine: a plain object model and frame loop, written from how src/ and
// play/ call it, so the game's scripts run here. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed); }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Engine.Clone(source);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject) return (T)(Object)copy;
            return (T)(Object)copy.GetComponent(original.GetType());
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            // Destroying a component here destroys its whole GameObject, unlike Unity, which
            // removes only that component.
            Engine.ScheduleDestroy(obj as GameObject ?? ((Component)obj).gameObject, t);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.Live())
                foreach (Component c in go.components)
                    if (c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal bool inScene;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
            inScene = true;
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Each show or hide of a scene object is printed as a line, which Unity does not do.
            if (inScene) Engine.Report((value ? "shown " : "hidden ") + name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public static GameObject Find(string name)
        {
            // Matches the exact name only, unlike Unity, which also takes a slash-separated
            // hierarchy path.
            foreach (GameObject go in Engine.Live())
                if (go.name == name) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            foreach (GameObject go in Engine.Live())
                if (go.tag == tag) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal virtual void Copied() { }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            // Setting parent keeps localPosition, so the world position moves, unlike Unity, whose
            // parent setter keeps the world position.
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        internal Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            // Parent rotation is ignored: the offset is only scaled by the parent, where Unity
            // also rotates it.
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 s = parent.lossyScale;
                Vector3 d = value - parent.position;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, s.z == 0 ? d.z : d.z / s.z);
            }
        }
    }

    public class Behaviour : Component
    {
    }

    public class Coroutine
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal override void Copied() { started = false; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
            return new Coroutine();
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.now + time, rate = repeatRate });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The frame loop: the part of the engine that play/ and the tests drive.
    /// </summary>
    public static class Engine
    {
        public const float Frame = 0.02f;
        public static Action<string> Output = Console.WriteLine;
        public static int Errors;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<GameObject, double> destroyAt = new Dictionary<GameObject, double>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        static bool building;
        static int frame;

        internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }

        public static string Scene { get; private set; }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Keeps a built object out of the running scene, as a prefab: it neither runs nor is found.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            go.inScene = false;
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Clears the running scene, the clock and the input: a fresh start of the game.</summary>
        public static void Reset()
        {
            Clear();
            Scene = null;
            pendingScene = null;
            Time.now = 0;
            Time.timeScale = 1f;
            Application.quit = false;
            Input.Clear();
            Errors = 0;
        }

        static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) { Send(go, "OnDestroy", null); go.destroyed = true; }
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroyAt.Clear();
            Physics2D.contacts.Clear();
        }

        public static void Load(string name)
        {
            Clear();
            Scene = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            Report("scene " + name);
        }

        internal static void RequestScene(string name)
        {
            if (scenes.ContainsKey(name)) pendingScene = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build.");
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Frame);
            for (int i = 0; i < frames && !Application.quit; i++) Step();
        }

        /// <summary>Runs one frame; a press from play/ comes in as input, after Start and before Update.</summary>
        public static void Step(Action input = null)
        {
            frame++;
            // Every frame advances a fixed 0.02 s times timeScale, unlike Unity's measured frame
            // time.
            Time.deltaTime = Frame * Time.timeScale;
            Time.now += Time.deltaTime;
            Input.BeginFrame();
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live)
                if (!b.started && Alive(b)) { b.started = true; Call(b, "Start", null); }
            input?.Invoke();
            Physics2D.Step(Time.deltaTime);
            foreach (MonoBehaviour b in live) if (Alive(b)) Call(b, "Update", null);
            foreach (Routine r in routines.ToArray())
                if (!Alive(r.owner)) routines.Remove(r);
                else if (frame > r.frame && Time.now >= r.until - 1e-4) Advance(r);
            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.owner.gameObject.destroyed) { invokes.Remove(inv); continue; }
                if (Time.now < inv.at - 1e-4 || !Alive(inv.owner)) continue;
                if (inv.rate > 0) inv.at += inv.rate; else inv.at = Time.now + Frame;
                Call(inv.owner, inv.method, null);
            }
            foreach (MonoBehaviour b in live) if (Alive(b)) Call(b, "OnGUI", null);
            Input.EndFrame();
            foreach (KeyValuePair<GameObject, double> d in new List<KeyValuePair<GameObject, double>>(destroyAt))
                if (Time.now >= d.Value - 1e-4) DestroyNow(d.Key);
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                Load(next);
            }
        }

        internal static IEnumerable<GameObject> Live()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy) yield return go;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Live())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        static bool Alive(Component c)
        {
            return !c.gameObject.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy;
        }

        /// <summary>Calls a message such as Update by name, private methods included, logging what it throws.</summary>
        internal static void Call(Component c, string method, object argument)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
        }

        internal static void Send(GameObject go, string method, object argument)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && Alive(b)) Call(b, method, argument);
        }

        static void Fail(Exception e)
        {
            Errors++;
            Output("error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Fail(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = frame;
            r.until = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : Time.now;
        }

        internal static void ScheduleDestroy(GameObject go, float delay)
        {
            double at = Time.now + delay;
            if (!destroyAt.TryGetValue(go, out double old) || at < old) destroyAt[go] = at;
        }

        static void DestroyNow(GameObject go)
        {
            destroyAt.Remove(go);
            if (go.destroyed) return;
            if (go.transform.parent == null) Report("- " + go.name);
            else go.transform.parent = null;
            Gone(go);
        }

        static void Gone(GameObject go)
        {
            Send(go, "OnDestroy", null);
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Gone(child.gameObject);
        }

        internal static void Report(string line)
        {
            if (!building) Output(line);
        }

        /// <summary>Copies an object with its children and components; fields that point inside it point at the copies.</summary>
        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            if (!building) Report("+ " + copy.name);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = (GameObject)source.Copy();
            map[source] = go;
            go.components = new List<Component>();
            go.inScene = true;
            objects.Add(go);
            foreach (Component c in source.components)
            {
                Component k;
                if (c is Transform t)
                {
                    Transform n = new Transform { localPosition = t.localPosition, localScale = t.localScale, rotation = t.rotation };
                    go.transform = n;
                    k = n;
                }
                else
                {
                    k = (Component)c.Copy();
                    k.Copied();
                }
                go.Attach(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.parent = go.transform;
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
                    else if (value is Object[] array)
                    {
                        Object[] copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] != null && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                }
        }
    }
}
