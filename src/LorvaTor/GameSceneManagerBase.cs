/*
 * Loads the scene named by GameSettings' SceneSelection.AdditiveScene additively at Start and
 * makes it the active scene. It then starts LifeCycleManager.OnInit_Init; unloading that scene
 * instead reports OnCoreLoop_End. Every load and unload runs in a coroutine, which either waits
 * for the async operation or moves on, as each branch below shows. It reports OnScene_Loaded or
 * OnScene_UnLoaded to LifeCycleManager before it runs the caller's callback. Apart from the
 * callbacks, the code here does not check that Singleton<LifeCycleManager>.Instance exists.
 */
namespace LorvaTor {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using Sirenix.OdinInspector;
    using UnityEngine.SceneManagement;


    [ExecutionOrder(-1)]
    public abstract class GameSceneManagerBase : LifeCycleAttacher, ISceneEvents
    {
        /// <summary>
        /// Read from the global config on every access, so changes there apply on the next load or
        /// unload.
        /// </summary>
        [ShowInInspector]
        public string MainScene => Sirenix.Utilities.GlobalConfig<GameSettings>.Instance.SceneSelection.AdditiveScene;
        public bool IsSceneDebuggingEnabled = false;




        protected override int GetExecutionOrder() { return -1; }



        private void Start() {
            LoadMainScene();
        }


        #region Main Scene
        [BoxGroup("Debug")]
        [Button]
        public void LoadMainScene() {
            // An empty or null name skips the load, so OnInit_Init never runs; the failure is sent
            // to analytics even when debugging is off.
            if (!string.IsNullOrEmpty(MainScene)) {
                LoadScene(MainScene, LoadSceneMode.Additive, false, OnMainSceneLoaded);
            } else {
                if (IsSceneDebuggingEnabled) { Debug.Log($"GameSceneManager LoadMainScene Null"); }
                AnalyticsManager.LogEventCritical("MainScene is Null");
            }
        }

        void OnMainSceneLoaded() {
            // Runs only after the load coroutine has waited, so GetSceneByName finds a loaded
            // scene to activate.
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(MainScene));
            Singleton<LifeCycleManager>.Instance.OnInit_Init();
        }
        #endregion Main Scene



        #region Unload MainScene
        [BoxGroup("Debug")]
        [Button]
        public void UnLoadMainScene() {
            UnLoadScene(MainScene, false, OnMainSceneUnloaded);
        }

        void OnMainSceneUnloaded() {
            Singleton<LifeCycleManager>.Instance.OnCoreLoop_End();
        }
        #endregion Unload MainScene


        #region Reload MainScene
        [BoxGroup("Debug")]
        [Button]
        public void ReloadMainScene() {
            if (IsSceneDebuggingEnabled) { Debug.Log($"GameSceneManager ReloadMainScene IsSceneDebuggingEnabled:{IsSceneDebuggingEnabled}"); }
            // StartCoroutine runs each coroutine up to its first yield at once, so the unload
            // callbacks fire in this frame and the load is issued right after. The load completion
            // and OnInit_Init come a frame later.
            UnLoadMainScene();
            LoadMainScene();
        }
        #endregion Reload MainScene




        #region Interface
        protected void LoadScene(string i_SceneName, LoadSceneMode i_LoadSceneMode, bool i_IsAsync, Action i_OnSceneLoadedCallback = null) {
            if (IsSceneDebuggingEnabled) { Debug.Log($"Scene LoadScene:{i_SceneName} Async:{i_IsAsync}"); }
            StartCoroutine(LoadSceneCoroutine(i_SceneName, i_LoadSceneMode, i_IsAsync, i_OnSceneLoadedCallback));
        }

        private IEnumerator LoadSceneCoroutine(string i_SceneName, LoadSceneMode i_LoadSceneMode, bool i_IsAsync, Action i_OnSceneLoadedCallback = null) {
            if (i_IsAsync) {
                var ao = SceneManager.LoadSceneAsync(i_SceneName, i_LoadSceneMode);
                while (!ao.isDone) {
                    yield return null;
                }
            } else {
                SceneManager.LoadScene(i_SceneName, i_LoadSceneMode);
                // A non-async LoadScene finishes on the next frame, so this single yield comes
                // before GetSceneByName and the callbacks.
                yield return null;
            }

            OnScene_Loaded(SceneManager.GetSceneByName(i_SceneName), i_LoadSceneMode);
            i_OnSceneLoadedCallback.InvokeSafe();
        }
        public void OnScene_Loaded(Scene i_Scene, LoadSceneMode i_LoadSceneMode) {
            Singleton<LifeCycleManager>.Instance.OnScene_Loaded(i_Scene, i_LoadSceneMode);

            if (IsSceneDebuggingEnabled) { Debug.Log($"Scene OnScene_Loaded:{i_Scene.name}"); }
        }



        protected void UnLoadScene(string i_SceneName, bool i_IsAsync, Action i_OnSceneUnLoadedCallback = null) {
            if (IsSceneDebuggingEnabled) { Debug.Log($"Scene UnLoadScene:{i_SceneName} Async:{i_IsAsync}"); }
            StartCoroutine(UnLoadSceneCoroutine(i_SceneName, i_IsAsync, i_OnSceneUnLoadedCallback));
        }

        private IEnumerator UnLoadSceneCoroutine(string i_SceneName, bool i_IsAsync, Action i_OnSceneUnLoadedCallback = null) {
            // Unloading always uses UnloadSceneAsync; when i_IsAsync is false the coroutine does
            // not wait, so the unload events fire in the same frame, before the scene is gone. The
            // scene is looked up first, since an unloaded scene can no longer be found by name.
            Scene scene = SceneManager.GetSceneByName(i_SceneName);
            var ao = SceneManager.UnloadSceneAsync(i_SceneName);

            if (i_IsAsync) {
                while (!ao.isDone) {
                    yield return null;
                }
            }
            OnScene_UnLoaded(scene);
            i_OnSceneUnLoadedCallback.InvokeSafe();
            yield return null;
        }

        public void OnScene_UnLoaded(Scene i_Scene) {
            if (IsSceneDebuggingEnabled) { Debug.Log($"Scene OnScene_UnLoaded:{i_Scene.name}"); }
            Singleton<LifeCycleManager>.Instance.OnScene_UnLoaded(i_Scene);
        }
        #endregion Interface
    }
}
