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
            MKGameDataManager.getInstance().setGameStart();
        }
    }
}
