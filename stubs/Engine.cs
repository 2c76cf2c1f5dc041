// Stand-in for the Unity player loop: the host's side of the engine. It keeps the scene's objects,
// builds levels with the scene builders the host registers, runs frames (Start, FixedUpdate with
// the physics step, Update, Invoke timers, Destroy at the end of the frame) and clones objects for
// Instantiate. Scripts' messages are found by name, public or private, with or without their
// parameter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> levels = new List<string>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static int building;
        static double clock, fixedClock;

        /// <summary>The builder Application.LoadLevel runs for the level of this name.</summary>
        public static void RegisterScene(string name, Action build) => builders[name] = build;

        /// <summary>
        /// Runs a builder. The scripts made inside get their Awake once all of them exist, as in a
        /// loaded scene, so the builder can first set their fields.
        /// </summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            FlushAwake();
        }

        /// <summary>A template object outside the scene: no messages, found by no tag, kept across loads.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

        /// <summary>Runs one frame of the given length.</summary>
        public static void Frame(float deltaTime = 1 / 60f)
        {
            float step = deltaTime * Time.timeScale;
            clock += step;
            // Time.time is set once per frame and keeps the frame's clock during FixedUpdate too.
            // In Unity, Time.time inside FixedUpdate returns the fixed-step time.
            Time.time = (float)clock;
            RunStarts();
            fixedClock += step;
            while (fixedClock >= Time.fixedDeltaTime - 1e-6)
            {
                fixedClock -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && Alive(b)) Call(b, "FixedUpdate", null);
                foreach (GameObject go in objects.ToArray())
                    if (go.inScene && go.activeInHierarchy) go.GetComponent<Rigidbody2D>()?.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = step;
            RunStarts();
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Alive(b)) Call(b, "Update", null);
            RunInvocations();
            Object[] dying = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (Object o in dying) DestroyNow(o);
        }

        /// <summary>Runs frames for the given number of seconds.</summary>
        public static void Run(float seconds, float deltaTime = 1 / 60f)
        {
            for (int i = 0, n = (int)Math.Round(seconds / deltaTime); i < n; i++) Frame(deltaTime);
        }

        /// <summary>Removes every object, level and timer, and puts the stand-ins back to their defaults.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            builders.Clear();
            levels.Clear();
            toDestroy.Clear();
            invocations.Clear();
            pendingAwake.Clear();
            building = 0;
            clock = fixedClock = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Application.loadedLevel = 0;
            Application.loadedLevelName = string.Empty;
            Input.touches = new Touch[0];
            Screen.width = 1280;
            Screen.height = 720;
            AudioListener.pause = false;
            Physics2D.gravity = new Vector2(0, -9.81f);
            Random.InitState(0);
            TouchScreenKeyboard.opened = null;
            Advertisement.result = ShowResult.Finished;
            FB.Reset();
        }

        /// <summary>
        /// The level changes inside this call: objects are destroyed and the builder runs before it
        /// returns, while Unity finishes a LoadLevel at the end of the frame. A name never seen is
        /// added to the list and loads an empty scene if no builder is registered, while Unity
        /// refuses a scene that is not in the build settings.
        /// </summary>
        internal static void LoadLevel(string name)
        {
            int index = levels.IndexOf(name);
            if (index < 0)
            {
                levels.Add(name);
                index = levels.Count - 1;
            }
            Application.loadedLevel = index;
            Application.loadedLevelName = name;
            foreach (GameObject go in objects.ToArray())
                if (go.inScene && go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            if (builders.TryGetValue(name, out Action build)) Build(build);
        }

        internal static void LoadLevel(int index) => LoadLevel(levels[index]);

        internal static void Destroy(Object obj) => toDestroy.Add(obj);

        static void DestroyNow(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            // Objects are only marked and unlinked here, and no OnDisable or OnDestroy message
            // reaches their scripts. Unity sends both to the scripts it destroys.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) =>
            invocations.Add(new Invocation { target = target, method = method, due = clock + time, repeat = repeat });

        static void RunInvocations()
        {
            foreach (Invocation inv in invocations.ToArray())
            {
                while (inv.due <= clock + 1e-6 && invocations.Contains(inv))
                {
                    if (inv.target.destroyed) break;
                    if (inv.repeat > 0) inv.due += inv.repeat;
                    else invocations.Remove(inv);
                    Call(inv.target, inv.method, null);
                }
            }
            invocations.RemoveAll(inv => inv.target.destroyed);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                if (go.inScene && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour b && b.enabled) all.Add(b);
            return all;
        }

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

        static void RunStarts()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.awoken && !b.started && Alive(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (building > 0) pendingAwake.Add(c);
            else TryAwake(c);
        }

        internal static void Activated(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) ComponentAdded(c);
            foreach (Transform child in go.transform) Activated(child.gameObject);
        }

        static void FlushAwake()
        {
            if (building > 0) return;
            Component[] pending = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (Component c in pending) TryAwake(c);
        }

        static void TryAwake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken && !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
        }

        /// <summary>Calls a script's method by name, passing the value if the method takes one.</summary>
        internal static void Call(Component target, string name, object value)
        {
            (Type, string) key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method)) methods[key] = method = FindMethod(key.Item1, name);
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Declared))
                    if (m.Name == name && m.GetParameters().Length <= 1) return m;
            return null;
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            building++;
            GameObject clone;
            try
            {
                clone = CloneTree(source, map, null);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            }
            finally { building--; }
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            FlushAwake();
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, Transform parent)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (source.transform is RectTransform) go.Attach(new RectTransform());
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParent(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.rotation = source.transform.rotation;
            go.SetActive(source.activeSelf);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                ComponentAdded(copy);
            }
            foreach (Transform child in source.transform) CloneTree(child.gameObject, map, go.transform);
            return go;
        }

        /// <summary>
        /// Copies what a scene keeps of a component: a script's public fields, all of a stand-in
        /// part's state. References to the original's own parts point at the clone's parts.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour behaviour) ((Behaviour)to).enabled = behaviour.enabled;
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool script = t.Assembly != typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (!f.IsInitOnly && (f.IsPublic || !script)) f.SetValue(to, Remap(f.GetValue(from), map));
            }
            to.OnCloned();
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    Array arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(Remap(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) listCopy.Add(Remap(item, map));
                    return listCopy;
                default:
                    return value;
            }
        }
    }
}
