// Stand-in for Unity's UnityEngine.SceneManagement: scenes registered by the host (a name, a build
// index and a method that creates the scene's objects). A load completes at the start of the next
// frame; an unload destroys the scene's objects at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    /// <summary>
    /// Unity's Scene defines == and != by handle; this stub has neither, so Equals, comparing both
    /// handle and name, is the only equality here.
    /// </summary>
    public struct Scene
    {
        internal int m_Handle;
        internal string m_Name;

        public string name { get { return m_Name; } }
        public bool isLoaded { get { int h = m_Handle; return SceneManager.s_Loaded.Any(s => s.m_Handle == h); } }
        public bool IsValid() { return m_Handle != 0; }

        public GameObject[] GetRootGameObjects()
        {
            int h = m_Handle;
            return Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && t.gameObject.m_SceneHandle == h).Select(t => t.gameObject).ToArray();
        }
    }

    public static class SceneManager
    {
        internal const int DontDestroyOnLoadHandle = -1;
        static readonly List<KeyValuePair<string, Action>> s_Registered = new List<KeyValuePair<string, Action>>();
        internal static readonly List<Scene> s_Loaded = new List<Scene>();
        static readonly List<Tuple<int, LoadSceneMode, AsyncOperation>> s_PendingLoads = new List<Tuple<int, LoadSceneMode, AsyncOperation>>();
        static readonly List<Tuple<Scene, AsyncOperation>> s_PendingUnloads = new List<Tuple<Scene, AsyncOperation>>();
        static int s_NextHandle = 1;
        static int s_Active;

        internal static int ActiveHandle { get { return s_Active; } }

        internal static void ResetScenes()
        {
            s_Registered.Clear();
            s_Loaded.Clear();
            s_PendingLoads.Clear();
            s_PendingUnloads.Clear();
            s_Active = 0;
        }

        internal static void Register(string name, Action build) { s_Registered.Add(new KeyValuePair<string, Action>(name, build)); }

        internal static Scene SceneOf(int handle) { return s_Loaded.FirstOrDefault(s => s.m_Handle == handle); }

        static int IndexOf(string name)
        {
            int i = s_Registered.FindIndex(r => r.Key == name);
            if (i < 0) { throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."); }
            return i;
        }

        public static int sceneCount { get { return s_Loaded.Count; } }

        public static Scene GetSceneAt(int index) { return s_Loaded[index]; }

        public static Scene GetActiveScene() { return SceneOf(s_Active); }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) { return false; }
            s_Active = scene.m_Handle;
            return true;
        }

        public static Scene GetSceneByName(string name) { return s_Loaded.LastOrDefault(s => s.m_Name == name); }

        public static void LoadScene(int buildIndex) { Queue(buildIndex, LoadSceneMode.Single); }

        public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }

        public static void LoadScene(string name, LoadSceneMode mode) { Queue(IndexOf(name), mode); }

        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) { return Queue(IndexOf(name), mode); }

        static AsyncOperation Queue(int index, LoadSceneMode mode)
        {
            AsyncOperation ao = new AsyncOperation();
            s_PendingLoads.Add(Tuple.Create(index, mode, ao));
            return ao;
        }

        public static AsyncOperation UnloadSceneAsync(string name)
        {
            AsyncOperation ao = new AsyncOperation();
            Scene scene = GetSceneByName(name);
            if (!scene.IsValid()) { ao.isDone = true; return ao; }
            // Unity refuses to unload the last loaded scene; this stub unloads it too, after which
            // ProcessUnloads leaves no active scene (handle 0).
            foreach (GameObject root in scene.GetRootGameObjects()) { Object.Destroy(root); }
            s_PendingUnloads.Add(Tuple.Create(scene, ao));
            return ao;
        }

        internal static void ProcessLoads()
        {
            List<Tuple<int, LoadSceneMode, AsyncOperation>> loads = s_PendingLoads.ToList();
            s_PendingLoads.Clear();
            foreach (var load in loads)
            {
                if (load.Item2 == LoadSceneMode.Single)
                {
                    foreach (Scene s in s_Loaded.ToList())
                    {
                        foreach (GameObject root in s.GetRootGameObjects()) { Object.DestroyImmediate(root); }
                    }
                    s_Loaded.Clear();
                }
                Scene scene = new Scene { m_Handle = s_NextHandle++, m_Name = s_Registered[load.Item1].Key };
                s_Loaded.Add(scene);
                if (load.Item2 == LoadSceneMode.Single || s_Active == 0) { s_Active = scene.m_Handle; }
                EngineLoop.BuildingSceneHandle = scene.m_Handle;
                EngineLoop.DeferAwake = true;
                try
                {
                    s_Registered[load.Item1].Value();
                }
                finally
                {
                    EngineLoop.DeferAwake = false;
                    EngineLoop.BuildingSceneHandle = 0;
                }
                EngineLoop.FlushDeferred();
                load.Item3.isDone = true;
            }
        }

        internal static void ProcessUnloads()
        {
            foreach (var unload in s_PendingUnloads)
            {
                s_Loaded.RemoveAll(s => s.m_Handle == unload.Item1.m_Handle);
                if (s_Active == unload.Item1.m_Handle) { s_Active = s_Loaded.Count > 0 ? s_Loaded[0].m_Handle : 0; }
                unload.Item2.isDone = true;
            }
            s_PendingUnloads.Clear();
        }
    }
}
