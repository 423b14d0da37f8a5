using LorvaTor;
using UnityEngine;

namespace LorvaTor
{
    public class LevelManager : LevelManagerBase
    {
        public override void OnGame_Start()
        {
            base.OnGame_Start();
        }

        public override void OnGame_OnGamePreOver()
        {
            base.OnGame_OnGamePreOver();
            // The continue screen shows the game's score and best score.
            Score = MKScoreManager.getInstance().score;
            HighScore = MKScoreManager.getInstance().bestScore;
        }
    }
}
