using LorvaTor;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LorvaTor
{
    public class GameManager : GameManagerBase
    {
        public override void OnGame_Start()
        {
            base.OnGame_Start();
            // The game has no tutorial: its first play finishes it (the gift can be claimed from then on).
            StorageManager.StorageData.IsTutorialFinished = true;
            MKGameDataManager.getInstance().setGameStart();
        }
    }
}
