/*
 * Callbacks for scene loads, with their load mode, and for scene unloads.
 */
using UnityEngine.SceneManagement;

namespace LorvaTor
{
    public interface ISceneEvents
    {
        void OnScene_Loaded(Scene i_Scene, LoadSceneMode i_LoadSceneMode);

        void OnScene_UnLoaded(Scene i_Scene);
    }
}
