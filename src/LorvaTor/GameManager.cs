using LorvaTor;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LorvaTor
{
    public class GameManager : GameManagerBase
    {
        // The game's time scale when the framework paused it (the game halts itself under its
        // continue and pause canvases, and stays halted when the framework resumes).
        private float m_TimeScaleBeforePause = 1f;

        public override void OnGame_Start()
        {
            base.OnGame_Start();
            // The game has no tutorial: its first play finishes it (the gift can be claimed from then on).
            StorageManager.StorageData.IsTutorialFinished = true;
            MKGameDataManager.getInstance().setGameStart();
        }

        public override void OnGame_Pause()
        {
            if (GameState == eGameState.Playing)
            {
                m_TimeScaleBeforePause = Time.timeScale;
                Time.timeScale = 0f;
            }
            base.OnGame_Pause();
        }

        public override void OnGame_UnPause()
        {
            if (GameState == eGameState.Paused || GameState == eGameState.QuitMenuOpened)
                Time.timeScale = m_TimeScaleBeforePause;
            base.OnGame_UnPause();
        }

        public override void OnGame_OnGameOver()
        {
            // A game over of the framework's (a continue screen run out or closed) ends the game's
            // game; the game's own game over reports here through Mediator, once.
            if (GameState == eGameState.GameOver)
                return;
            base.OnGame_OnGameOver();
            MKGameDataManager.getInstance().setGameOver(false);
        }
    }
}
