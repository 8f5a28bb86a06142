// Stand-in for the Unity engine's player loop (stub-only driver API UnityEngine.Engine), Time and SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, realD;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; } = 1f / 60f;
        /// <summary>
        /// Fixed at 1/60 s, where Unity measures the real time between frames. Likewise, each Step
        /// sets deltaTime to timeScale/60 and adds exactly 1/60 to realtimeSinceStartup, whatever
        /// the wall clock does.
        /// </summary>
        public static float unscaledDeltaTime { get { return 1f / 60f; } }
        public static float time { get { return (float)timeD; } }
        public static float realtimeSinceStartup { get { return (float)realD; } }
        public static int frameCount { get; internal set; }
    }

    public static class Engine
    {
        sealed class Invocation { public MonoBehaviour mb; public string method; public double due; public float rate; public bool gone; }

        internal static readonly List<GameObject> objects = new List<GameObject>();   // every live GameObject, creation order
        internal static int building;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        internal static string loadedScene = "";
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static double fixedAccum;
        static bool lastHeld;
        static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> frameKeys = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseUp;

        public static event Action Resetting;
        public static event Action FrameUpdate;
        public static Action<string> LogSink = Console.WriteLine;
        public static bool QuitRequested { get; internal set; }
        public static Vector3 MousePosition { get; set; }
        public static bool MouseHeld { get; set; }
        public static string PlayerPrefsPath { get { return PlayerPrefs.path ?? "playerprefs.txt"; } set { PlayerPrefs.Load(value); } }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void LoadScene(string name) { pendingScene = name; }
        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        public static GameObject CreatePrefab(string name)
        {
            GameObject go = new GameObject(name);
            go.isPrefab = true;
            return go;
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < n && !QuitRequested; i++) Step();
        }

        public static void Step()
        {
            Time.frameCount++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.timeD += Time.deltaTime;
            Time.realD += 1.0 / 60.0;
            mouseDown = MouseHeld && !lastHeld;
            mouseUp = !MouseHeld && lastHeld;
            lastHeld = MouseHeld;
            frameKeys = pendingKeys;
            pendingKeys = new HashSet<KeyCode>();

            foreach (MonoBehaviour mb in Running())
                if (!mb.started && mb.awoken && Runs(mb)) { mb.started = true; Call(mb, "Start", false, null); }
            // FixedUpdate every 1/60 s of scaled time (none while paused)
            for (fixedAccum += Time.deltaTime; fixedAccum >= 1.0 / 60.0 - 1e-6; fixedAccum -= 1.0 / 60.0)
                Pass("FixedUpdate");
            Pass("Update");
            FrameUpdate?.Invoke();
            RunInvokes();
            RunCoroutines();
            Pass("LateUpdate");
            Pass("OnGUI");

            DueDestroys();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                PerformLoad(name);
                DueDestroys();   // what the new scene's Awake destroyed goes before its first frame
            }
            frameKeys = new HashSet<KeyCode>();
        }

        static void DueDestroys()
        {
            foreach (Object o in destroyQueue.ToArray()) { destroyQueue.Remove(o); DestroyNow(o); }
        }

        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            loadedScene = "";
            building = 0;
            Time.timeD = Time.realD = fixedAccum = 0;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 1f / 60f;
            QuitRequested = false;
            MousePosition = Vector3.zero;
            MouseHeld = lastHeld = mouseDown = mouseUp = false;
            pendingKeys.Clear();
            frameKeys.Clear();
            Screen.width = 1920;
            Screen.height = 1080;
            AudioListener.volume = 1f;
            Resetting?.Invoke();
        }

        // ---- objects in the scene ----
        // active scene objects, creation order (what Find* and FindObjectOfType see)
        internal static List<GameObject> LiveObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in objects) if (g.InScene && g.activeInHierarchy) list.Add(g);
            return list;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in LiveObjects())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb && mb.enabledRaw) list.Add(mb);
            return list;
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabledRaw && mb.go.activeInHierarchy && mb.go.InScene; }

        static void Pass(string message)
        {
            foreach (MonoBehaviour mb in Running())
                if (mb.started && Runs(mb)) Call(mb, message, false, null);
        }

        static void PerformLoad(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: not registered"); return; }
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.keep && !g.isPrefab) DestroyNow(g);
            loadedScene = name;
            building++;
            try { build(); }
            finally { building--; }
            Activate(objects.ToArray());
        }

        // Awake for every component not yet awake on active scene objects, then OnEnable
        internal static void Activate(IEnumerable<GameObject> gos)
        {
            if (building > 0) return;
            List<GameObject> list = new List<GameObject>(gos);
            foreach (GameObject g in list)
                foreach (Component c in g.components.ToArray())
                    if (!c.awoken && !c.destroyed && g.InScene && g.activeInHierarchy)
                    {
                        c.awoken = true;
                        if (c is MonoBehaviour mb) Call(mb, "Awake", false, null);
                    }
            foreach (GameObject g in list)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.enableSent && Runs(mb))
                    {
                        mb.enableSent = true;
                        Call(mb, "OnEnable", false, null);
                    }
        }

        static void Deactivate(List<GameObject> list)
        {
            foreach (GameObject g in list)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.enableSent)
                    {
                        mb.enableSent = false;
                        Call(mb, "OnDisable", false, null);
                    }
            StopCoroutines(null, c => list.Contains(c.owner.go));
        }

        internal static void ActivationChanged(GameObject g, bool was)
        {
            if (building > 0) return;
            bool now = g.InScene && g.activeInHierarchy;
            if (now) Activate(g.Hierarchy());   // no-op for what is already awake and enabled
            else if (was) Deactivate(g.Hierarchy());
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (building > 0 || mb == null || !mb.go.InScene || !mb.go.activeInHierarchy) return;
            if (mb.enabledRaw)
            {
                if (!mb.awoken) { Activate(new[] { mb.go }); return; }
                if (!mb.enableSent) { mb.enableSent = true; Call(mb, "OnEnable", false, null); }
            }
            else if (mb.enableSent)
            {
                mb.enableSent = false;
                Call(mb, "OnDisable", false, null);
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj)
        {
            if (obj == null) return;
            destroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject g)
            {
                List<GameObject> all = g.Hierarchy();
                if (g.InScene)
                {
                    if (g.activeInHierarchy) Deactivate(all);
                    foreach (GameObject x in all)
                        foreach (Component c in x.components.ToArray())
                            if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy", false, null);
                }
                g.transform.AttachRaw(null);
                foreach (GameObject x in all)
                {
                    x.destroyed = true;
                    foreach (Component c in x.components) c.destroyed = true;
                    objects.Remove(x);
                }
                StopCoroutines(null, c => c.owner.destroyed);
            }
            else if (o is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
                if (c.go.InScene && c is MonoBehaviour mb)
                {
                    if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable", false, null); }
                    if (mb.awoken) Call(mb, "OnDestroy", false, null);
                }
                c.go.components.Remove(c);
                c.destroyed = true;
                StopCoroutines(null, x => x.owner == c);
            }
            else o.destroyed = true;
        }

        // ---- messages: found by name from the most derived type up, public or not ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo Find(Type type, string name, bool hasArg)
        {
            MethodInfo[] found;
            if (!methods.TryGetValue((type, name), out found))
            {
                found = new MethodInfo[0];
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    List<MethodInfo> list = new List<MethodInfo>();
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
                    if (list.Count > 0) { found = list.ToArray(); break; }
                }
                methods[(type, name)] = found;
            }
            MethodInfo best = null;
            foreach (MethodInfo m in found)
                if (best == null || (m.GetParameters().Length == 1) == hasArg) best = m;
            return best;
        }

        internal static bool Call(MonoBehaviour mb, string name, bool hasArg, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name, hasArg);
            if (m == null) return false;
            object result = Invoke(mb, m, arg);
            if (result is IEnumerator e) StartCoroutine(mb, e);
            return true;
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                else if (arg != null && !pt.IsInstanceOfType(arg) && arg is IConvertible && typeof(IConvertible).IsAssignableFrom(pt)) arg = Convert.ChangeType(arg, pt);
                args = new object[] { arg };
            }
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e)
            {
                // as in Unity: a script exception is logged and the frame goes on
                Debug.LogError(e.InnerException.ToString());
                return null;
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            invokes.Add(new Invocation { mb = mb, method = method, due = Time.timeD + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            foreach (Invocation i in invokes)
                if (i.mb == mb && (method == null || i.method == method)) i.gone = true;
            invokes.RemoveAll(i => i.gone);
        }

        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            foreach (Invocation i in invokes)
                if (!i.gone && i.mb == mb && (method == null || i.method == method)) return true;
            return false;
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.gone) continue;
                if (i.mb.destroyed) { i.gone = true; continue; }
                if (i.due > Time.timeD + 1e-9) continue;
                if (i.rate > 0f) i.due += i.rate;
                else i.gone = true;
                if (!Call(i.mb, i.method, false, null))
                    Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.method + " couldn't be called.");
            }
            invokes.RemoveAll(i => i.gone);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (!mb.go.activeInHierarchy || !mb.go.InScene)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines)
                if ((mb == null || c.owner == mb) && which(c)) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.ToString()); more = false; }
            if (!more || c.done) { c.done = true; coroutines.Remove(c); return; }
            object y = c.routine.Current;
            c.resumeFrame = Time.frameCount + 1;
            c.resumeAt = 0;
            c.waitFor = null;
            if (y is WaitForSeconds w) c.resumeAt = Time.timeD + w.seconds;
            else if (y is Coroutine inner) c.waitFor = inner;
            else if (y is IEnumerator nested) c.waitFor = StartCoroutine(c.owner, nested);
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && Time.frameCount >= c.resumeFrame && Time.timeD + 1e-9 >= c.resumeAt && (c.waitFor == null || c.waitFor.done))
                    Advance(c);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}
