// Stand-in for the Unity player loop and scene: keeps every GameObject, runs the MonoBehaviour life cycle,
// coroutines, invokes and destroys frame by frame. The public members are the stand-in's own API for the
// start program and tests (Unity has no such class).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Rate;      // < 0: once
        }

        class PendingDestroy
        {
            public Object Target;
            public float Due;
        }

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static string s_PendingLevel;
        static bool s_PendingAdditive;
        static AsyncOperation s_PendingOperation;

        /// <summary>Seconds one frame lasts on the game clock (Time.deltaTime at timeScale 1).</summary>
        public static float FrameStep = 1f / 30f;

        /// <summary>Builds a loaded scene: called with the level name by Application.LoadLevel* (after the old scene's
        /// objects are gone) and by LoadScene.</summary>
        public static Action<string> SceneLoader;

        /// <summary>Set by Application.Quit; the start program ends its loop on it.</summary>
        public static bool QuitRequested;

        /// <summary>Runs one frame: Start, Update, invokes, coroutines, LateUpdate, end-of-frame coroutines,
        /// destroys that are due, then a pending level load.</summary>
        public static void RunFrame()
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += FrameStep;
            // Unlike Unity, which measures frame time from the real clock, every frame here
            // advances time and realtimeSinceStartup by the fixed FrameStep. So 30 frames at the
            // default step and timeScale 1 move Time.time by exactly one second.
            Time.deltaTime = FrameStep * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.m_Awoken && !mb.m_Started && Runs(mb)) { mb.m_Started = true; mb.CallMessage("Start"); }
            // This loop calls no FixedUpdate, OnGUI or physics callbacks, unlike Unity's player
            // loop.
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.m_Started && Runs(mb)) mb.CallMessage("Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.m_Started && Runs(mb)) mb.CallMessage("LateUpdate");
            RunCoroutines(true);

            foreach (PendingDestroy d in s_Destroys.ToArray())
            {
                if (d.Due > Time.time) continue;
                s_Destroys.Remove(d);
                if (!Object.IsNull(d.Target)) DestroyNow(d.Target);
            }
            if (s_PendingLevel != null)
            {
                string level = s_PendingLevel;
                AsyncOperation op = s_PendingOperation;
                s_PendingLevel = null;
                s_PendingOperation = null;
                LoadScene(level, s_PendingAdditive);
                if (op != null) op.m_Done = true;
            }
            Input.EndFrame();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        /// <summary>Loads a level now: unless additive, destroys every scene object not kept by DontDestroyOnLoad,
        /// then sets Application.loadedLevelName and calls SceneLoader.</summary>
        public static void LoadScene(string name, bool additive)
        {
            if (!additive)
                foreach (GameObject go in s_Objects.ToArray())
                    if (!go.m_Destroyed && go.transform.parent == null && !go.m_IsTemplate && !go.m_DontDestroyOnLoad) DestroyNow(go);
            Application.loadedLevelName = name;
            SceneLoader?.Invoke(name);
        }

        /// <summary>Forgets every object, coroutine, invoke, input state, pending load and the clock (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects) go.m_Destroyed = true;
            s_Objects.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_PendingLevel = null;
            s_PendingOperation = null;
            Resources.ClearCache();
            Input.Reset();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Application.loadedLevelName = "";
            QuitRequested = false;
        }

        /// <summary>The scene's root objects (templates left out), in creation order.</summary>
        public static GameObject[] RootObjects()
        {
            return s_Objects.FindAll(go => !go.m_Destroyed && !go.m_IsTemplate && go.transform.parent == null).ToArray();
        }

        /// <summary>Forgets the PlayerPrefs held in memory: the next use reads the file again (for tests).</summary>
        public static void ReloadPlayerPrefs() { PlayerPrefs.Reload(); }

        // Keys and mouse for one frame (cleared at the end of the next RunFrame) or held until released.
        public static void PressKey(KeyCode key) { Input.s_KeysDown.Add(key); }
        public static void SetMouseButton(int button, bool held) { Input.SetMouse(button, held); }
        public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; }

        /// <summary>Whether a script on the object or one of its parents is still to Start (the next frame starts it).</summary>
        public static bool Starting(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.m_Components)
                    if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Started && Runs(mb)) return true;
            return false;
        }

        static bool Runs(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.activeInHierarchy; }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_Objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(inv) || inv.Due > Time.time) continue;
                if (inv.Owner.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (inv.Rate < 0f) s_Invokes.Remove(inv);
                else inv.Due += Math.Max(inv.Rate, FrameStep * 0.5f);
                MethodInfo m = FindMessage(inv.Owner.GetType(), inv.Method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.Owner.GetType().Name + "." + inv.Method + " couldn't be called.");
                else Call(inv.Owner, m, null);
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (!c.m_Done && c.Ready(endOfFrame)) c.Step();
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static void AddCoroutine(Coroutine c) { s_Coroutines.Add(c); }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.m_Owner == owner && which(c)) c.Stop();
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new Invocation { Owner = owner, Method = method, Due = Time.time + time, Rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Exists(i => i.Owner == owner && (method == null || i.Method == method));
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new PendingDestroy { Target = obj, Due = Time.time + delay });
        }

        internal static void QueueLevel(string name, bool additive, AsyncOperation op)
        {
            s_PendingLevel = name;
            s_PendingAdditive = additive;
            s_PendingOperation = op;
        }

        internal static Component AddComponent(GameObject go, Type type, bool placeholder)
        {
            if (type == typeof(Transform) || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add a " + type.Name + " to " + go.name);
                return null;
            }
            // Unlike Unity, this ignores RequireComponent and DisallowMultipleComponent attributes
            // on the added type.
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            if (c is MonoBehaviour mb) mb.m_NoAutoFill = placeholder;
            go.m_Components.Add(c);
            if (go.activeInHierarchy && c is MonoBehaviour b)
            {
                Awake(b);
                if (Runs(b)) b.CallMessage("OnEnable");
            }
            return c;
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.m_Awoken = true;
            if (!mb.m_NoAutoFill) SerializedFields.Fill(mb);
            mb.CallMessage("Awake");
        }

        // A GameObject's activeInHierarchy changed: Awake/OnEnable or OnDisable through its active subtree.
        internal static void OnActiveChanged(GameObject go, bool nowActive)
        {
            if (go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                if (nowActive)
                {
                    if (!go.activeInHierarchy) return;
                    if (!mb.m_Awoken) Awake(mb);
                    if (Runs(mb)) mb.CallMessage("OnEnable");
                }
                else
                {
                    if (mb.m_Awoken && mb.m_Enabled) mb.CallMessage("OnDisable");
                    StopCoroutines(mb, x => true);
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf && !child.gameObject.m_IsTemplate) OnActiveChanged(child.gameObject, nowActive);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) OnActiveChanged(go, false);
                List<GameObject> tree = Subtree(go);
                foreach (GameObject g in tree)
                    foreach (Component c in g.m_Components.ToArray()) DestroyComponent(c, false);
                foreach (GameObject g in tree)
                {
                    g.m_Destroyed = true;
                    s_Objects.Remove(g);
                }
                go.transform.DetachSilently();
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c)
            {
                DestroyComponent(c, c.m_GameObject.activeInHierarchy);
                c.m_GameObject.m_Components.Remove(c);
            }
            else
                obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c, bool disable)
        {
            if (c is MonoBehaviour mb)
            {
                if (disable && mb.m_Awoken && mb.m_Enabled) mb.CallMessage("OnDisable");
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
                if (mb.m_Awoken) mb.CallMessage("OnDestroy");
            }
            c.m_Destroyed = true;
        }

        internal static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            AddSubtree(go, list);
            return list;
        }

        static void AddSubtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform c in go.transform.m_Children) AddSubtree(c.gameObject, list);
        }

        // GameObject.Find: an active object by name, or by a path of names from a root ("/UI Root/Panel").
        internal static GameObject FindActive(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int cut = path.IndexOf('/');
                string rootName = cut < 0 ? path : path.Substring(0, cut);
                foreach (GameObject go in s_Objects)
                {
                    if (go.transform.parent != null || go.name != rootName || !go.activeInHierarchy) continue;
                    Transform t = cut < 0 ? go.transform : go.transform.Find(path.Substring(cut + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in s_Objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        // A life-cycle message: a method without parameters, of any visibility, declared on the class or a base class.
        internal static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == 0 && !mi.ContainsGenericParameters) { m = mi; break; }
            s_Methods[key] = m;
            return m;
        }

        // A method for SendMessage or StartCoroutine(string): with one parameter that takes the value, or none.
        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo none = null;
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.ContainsGenericParameters) continue;
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return mi;
                    if (ps.Length == 0) none = mi;
                }
                if (none != null) return none;
            }
            return null;
        }

        // Calls a script method as Unity does: an exception is logged and the loop goes on.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
