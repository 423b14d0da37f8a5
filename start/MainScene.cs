// The main scene, named by GameSettings.SceneSelection.AdditiveScene and loaded additively by
// GameSceneManager: the framework's HUD references and the game's scene objects (GameScene).
using UnityEngine;

namespace Start
{
    public static class MainScene
    {
        public static void Build()
        {
            GameObject hud = new GameObject("HUD");
            HUDRefs refs = hud.AddComponent<HUDRefs>();
            refs.HUDParent = hud.transform;
            GameScene.Build();
        }
    }
}
