// Stand-in for the Unity player's frame loop: the host (the start program, or a test) registers
// scenes and drives frames; each frame is a fixed 1/60 s of simulated time. It sends Unity's
// messages in script execution order: Awake and OnEnable when an object becomes live, Start before
// its first Update, FixedUpdate per fixed step, Update, coroutines, Invoke, LateUpdate, then
// end-of-frame coroutines and the deferred Destroy calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Scripts with the same execution order run in the order they were added, so runs repeat
    /// exactly, while Unity leaves that order unspecified.
    /// </summary>
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static List<MonoBehaviour> s_Sorted;
        static readonly List<MonoBehaviour> s_Deferred = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
        static float s_FixedAccumulator;
        static int s_AssetDepth;

        internal static bool DeferAwake;
        internal static int BuildingSceneHandle;

        /// <summary>Where Debug.Log and the service stand-ins print.</summary>
        public static TextWriter Out = Console.Out;
        public static TextWriter Err = Console.Error;

        /// <summary>The local JSON file that stands for the remote settings service's answer (none: offline).</summary>
        public static string RemoteSettingsFile;

        /// <summary>Set by Application.Quit: the host ends its loop.</summary>
        public static bool QuitRequested { get; internal set; }

        internal static bool CreatingAssets { get { return s_AssetDepth > 0; } }

        internal static int SceneForNewObjects
        {
            get { return BuildingSceneHandle != 0 ? BuildingSceneHandle : SceneManagement.SceneManager.ActiveHandle; }
        }

        /// <summary>Starts afresh: every object is gone, time is zero, data is read from the given folder.</summary>
        public static void Reset(string persistentDataPath, string dataPath)
        {
            foreach (GameObject go in s_Objects.ToList()) { go.m_Destroyed = true; foreach (Component c in go.m_Components) { c.m_Destroyed = true; } }
            foreach (ScriptableObject so in ScriptableObject.s_Instances) { so.m_Destroyed = true; }
            ScriptableObject.s_Instances.Clear();
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Sorted = null;
            s_Deferred.Clear();
            s_Destroys.Clear();
            s_Posted.Clear();
            s_Resources.Clear();
            s_FixedAccumulator = 0f;
            s_AssetDepth = 0;
            DeferAwake = false;
            BuildingSceneHandle = 0;
            QuitRequested = false;
            Application.persistentDataPath = persistentDataPath;
            Application.dataPath = dataPath;
            Directory.CreateDirectory(persistentDataPath);
            Time.ResetTime();
            Input.ResetInput();
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.ResetScenes();
            RemoteSettings.Ensure();
            EngineHooks.RaiseReset();
        }

        /// <summary>Objects created inside this scope are prefab assets: never live, only instantiated.</summary>
        public static IDisposable CreateAssets() { s_AssetDepth++; return new AssetScope(); }

        sealed class AssetScope : IDisposable { public void Dispose() { s_AssetDepth--; } }

        public static void RegisterScene(string name, Action build) { SceneManagement.SceneManager.Register(name, build); }

        public static void AddResource(string path, Object asset) { s_Resources[path] = asset; }

        internal static Object LoadResource(string path)
        {
            Object o;
            return s_Resources.TryGetValue(path, out o) ? o : null;
        }

        internal static IEnumerable<Object> AllResources() { return s_Resources.Values; }

        public static void PressKey(KeyCode key) { Input.Queue(key); }

        static readonly List<Action> s_Posted = new List<Action>();

        /// <summary>Runs the action in the next frame, where the event system delivers input (before Update).</summary>
        public static void Post(Action action) { s_Posted.Add(action); }

        public static void SetPointer(Vector3 position) { Input.mousePosition = position; }

        /// <summary>Runs frames until the given game time (unscaled) has passed or the app quits.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.CeilToInt(seconds / FrameTime - 0.0001f);
            for (int i = 0; i < frames && !QuitRequested; i++) { Frame(); }
        }

        public static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            ProcessDestroys(true);
            SceneManagement.SceneManager.ProcessLoads();
            RunStarts();
            s_FixedAccumulator += Time.deltaTime;
            while (s_FixedAccumulator >= Time.fixedDeltaTime - 0.00001f)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                Time.s_InFixedStep = true;
                ForEachRunning(mb => Messages.Call(mb, "FixedUpdate", null), "FixedUpdate");
                EngineHooks.RaiseFixedStep();
                Time.s_InFixedStep = false;
            }
            Action[] posted = s_Posted.ToArray();
            s_Posted.Clear();
            foreach (Action a in posted) { a(); }
            ForEachRunning(mb => Messages.Call(mb, "Update", null), "Update");
            foreach (MonoBehaviour mb in Sorted())
            {
                if (!Object.IsAlive(mb)) { continue; }
                if (mb.m_Coroutines.Count > 0 && mb.gameObject.activeInHierarchy)
                {
                    foreach (Coroutine c in mb.m_Coroutines.ToArray()) { c.Step(Coroutine.Phase.Update); }
                }
                if (Object.IsAlive(mb)) { mb.TickInvokes(Time.deltaTime); }
            }
            EngineHooks.RaiseTick();
            ForEachRunning(mb => Messages.Call(mb, "LateUpdate", null), "LateUpdate");
            foreach (MonoBehaviour mb in Sorted())
            {
                if (Object.IsAlive(mb) && mb.m_Coroutines.Count > 0 && mb.gameObject.activeInHierarchy)
                {
                    foreach (Coroutine c in mb.m_Coroutines.ToArray()) { c.Step(Coroutine.Phase.EndOfFrame); }
                }
            }
            ProcessDestroys(false);
            SceneManagement.SceneManager.ProcessUnloads();
        }

        static List<MonoBehaviour> Sorted()
        {
            if (s_Sorted == null)
            {
                s_Sorted = s_Behaviours.Select((b, i) => new { b, i }).OrderBy(x => Messages.Order(x.b.GetType())).ThenBy(x => x.i).Select(x => x.b).ToList();
            }
            return s_Sorted;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Sorted())
            {
                if (Object.IsAlive(mb) && !mb.m_Started && mb.m_Awoken && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.m_Started = true;
                    Messages.Call(mb, "Start", null);
                }
            }
        }

        static void ForEachRunning(Action<MonoBehaviour> action, string message)
        {
            foreach (MonoBehaviour mb in Sorted())
            {
                if (Object.IsAlive(mb) && mb.m_Started && mb.enabled && mb.gameObject.activeInHierarchy && Messages.Has(mb, message)) { action(mb); }
            }
        }

        internal static IEnumerable<GameObject> LiveObjects() { return s_Objects.Where(g => !g.m_Destroyed).ToList(); }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) { return; }
            s_Behaviours.Add(mb);
            s_Sorted = null;
            if (DeferAwake) { s_Deferred.Add(mb); return; }
            if (c.gameObject.activeInHierarchy) { Wake(mb); }
        }

        internal static void FlushDeferred()
        {
            List<MonoBehaviour> list = s_Deferred.Select((b, i) => new { b, i }).OrderBy(x => Messages.Order(x.b.GetType())).ThenBy(x => x.i).Select(x => x.b).ToList();
            s_Deferred.Clear();
            foreach (MonoBehaviour mb in list)
            {
                if (Object.IsAlive(mb) && mb.gameObject.activeInHierarchy) { Wake(mb); }
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, "Awake", null);
            }
            if (Object.IsAlive(mb) && mb.enabled && mb.gameObject.activeInHierarchy) { Messages.Call(mb, "OnEnable", null); }
        }

        internal static void Activate(GameObject go)
        {
            List<MonoBehaviour> list = go.GetComponentsInChildren<MonoBehaviour>(false).ToList();
            if (DeferAwake) { s_Deferred.AddRange(list); return; }
            foreach (MonoBehaviour mb in list.OrderBy(m => Messages.Order(m.GetType())))
            {
                if (Object.IsAlive(mb) && mb.gameObject.activeInHierarchy) { Wake(mb); }
            }
        }

        internal static void Deactivate(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null) { return; }
            mb.StopAllCoroutines();
            Messages.Call(mb, "OnDisable", null);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.m_Awoken || !mb.gameObject.activeInHierarchy) { return; }
            Messages.Call(mb, b.enabled ? "OnEnable" : "OnDisable", null);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, delay));
        }

        static void ProcessDestroys(bool immediateOnly)
        {
            if (s_Destroys.Count == 0) { return; }
            if (immediateOnly)
            {
                List<Object> now = s_Destroys.Where(d => d.Value <= 0f).Select(d => d.Key).ToList();
                s_Destroys.RemoveAll(d => d.Value <= 0f);
                foreach (Object o in now) { if (Object.IsAlive(o)) { DestroyNow(o); } }
                return;
            }
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = s_Destroys.Count - 1; i >= 0; i--)
            {
                float left = s_Destroys[i].Value - Time.deltaTime;
                if (s_Destroys[i].Value <= 0f || left <= 0f) { due.Insert(0, s_Destroys[i]); s_Destroys.RemoveAt(i); }
                else { s_Destroys[i] = new KeyValuePair<Object, float>(s_Destroys[i].Key, left); }
            }
            foreach (KeyValuePair<Object, float> d in due) { if (Object.IsAlive(d.Key)) { DestroyNow(d.Key); } }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            // Destroying a Transform here destroys its whole GameObject; Unity refuses to destroy
            // a Transform and logs an error instead.
            if (comp is Transform) { go = comp.gameObject; comp = null; }
            if (go != null)
            {
                List<Behaviour> enabled = go.EnabledBehavioursInHierarchy();
                foreach (Behaviour b in enabled) { if (b is MonoBehaviour) { Messages.Call(b, "OnDisable", null); } }
                foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
                {
                    if (mb.m_Awoken) { Messages.Call(mb, "OnDestroy", null); }
                }
                MarkDestroyed(go);
                if (go.transform.parent != null) { go.transform.parent.m_Children.Remove(go.transform); }
            }
            else if (comp != null)
            {
                Behaviour b = comp as Behaviour;
                if (b is MonoBehaviour && b.enabled && b.m_Awoken && comp.gameObject.activeInHierarchy) { Messages.Call(b, "OnDisable", null); }
                if (b is MonoBehaviour && b.m_Awoken) { Messages.Call(b, "OnDestroy", null); }
                comp.m_Destroyed = true;
                comp.gameObject.m_Components.Remove(comp);
                if (comp is MonoBehaviour) { s_Behaviours.Remove((MonoBehaviour)comp); s_Sorted = null; }
            }
            else
            {
                obj.m_Destroyed = true;
                if (obj is ScriptableObject) { ScriptableObject.s_Instances.Remove((ScriptableObject)obj); }
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.m_Children.ToList()) { MarkDestroyed(child.gameObject); }
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                if (c is MonoBehaviour) { ((MonoBehaviour)c).m_Coroutines.Clear(); s_Behaviours.Remove((MonoBehaviour)c); }
            }
            s_Sorted = null;
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }
    }
}
