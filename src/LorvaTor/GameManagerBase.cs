/*
 * Keeps the game's mode and state and drives the game loop. Each OnGame_ method updates GameState,
 * and sometimes the continue or attempt counters, then forwards the same event to
 * LifeCycleManager.Instance. The state is Idle after awake or reset and Playing after start,
 * continue or unpause. It is Paused or QuitMenuOpened while halted, GamePreOver before GameOver,
 * and Finished when a level completes. The quit-menu hooks reuse the pause methods, so
 * OnQuitMenuOpen has to run before OnQuitMenuClose can resume the game.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;

namespace LorvaTor
{
    /****************************************************************************
     * Acts as the core in charge of the game loop, tells all the managers what *
     * to do and when, and generally acts as an entrance point for the entire   *
     * project.                                                                 *
    *****************************************************************************/
    public class GameManagerBase : LifeCycleAttacher, IGameLoopEvents, ILevelEvents, ICoreLoopEvents
    {
        [ReadOnly]
        public eGameMode GameMode;
        [ReadOnly]
        public eGameState GameState;

        /// <summary>
        /// Counts continues since the last awake or reset; OnGame_Start does not clear it.
        /// </summary>
        [ReadOnly]
        public int CurrContinuesAmount = 0;

        #region Initial
        protected override int GetExecutionOrder()
        {
            return -2800;
        }
        #endregion

        #region MenuManager Events
        public void OnQuitMenuOpen()
        {
            if (GameManager.GameState != eGameState.Playing)
                return;

            // Pause first, then overwrite Paused with QuitMenuOpened so that closing the menu can
            // tell this pause from a pause the player made.
            OnGame_Pause();
            GameState = eGameState.QuitMenuOpened;
        }
        public void OnQuitMenuClose()
        {
            // Only a pause made by the quit menu is resumed; a game that was already paused before
            // the menu opened stays paused after it closes.
            if (GameState == eGameState.QuitMenuOpened)
                OnGame_UnPause();
        }

        #endregion

        #region Game

        public virtual void RestartGame()
        {
            // Tweens are killed before the reload so that none from the old scene keep running
            // against objects the reload destroys.
            DOTween.KillAll();
            GameSceneManager.ReloadMainScene();
        }

        #endregion

        #region CoreLoop
        public virtual void OnCoreLoop_Awake() 
        {
            GameState = eGameState.Idle;
            CurrContinuesAmount = 0;
        }
        public virtual void OnCoreLoop_Start() { }
        public virtual void OnCoreLoop_End() { }
        public virtual void OnCoreLoop_Update() { }
        public virtual void OnCoreLoop_FixedUpdate() { }
        #endregion

        #region GameManager Loop
        public virtual void OnGame_ModeSelection(eGameMode i_GameMode)
        {
            GameMode = i_GameMode;
            LifeCycleManager.Instance.OnGame_ModeSelection(i_GameMode);
        }
        public virtual void OnGame_Start()
        {
            StorageManager.StorageData.SessionAttempts = 0;
            GameState = eGameState.Playing;
            LifeCycleManager.Instance.OnGame_Start();
        }

        public virtual void OnGame_Reset()
        {
            GameState = eGameState.Idle;
            LifeCycleManager.Instance.OnGame_Reset();
            CurrContinuesAmount = 0;
        }
        public virtual void OnGame_Pause()
        {
            // Only Playing becomes Paused, so pausing from GameOver keeps that state, but
            // listeners are notified either way.
            if (GameState == eGameState.Playing)
                GameState = eGameState.Paused;
            LifeCycleManager.Instance.OnGame_Pause();
        }
        public virtual void OnGame_UnPause()
        {
            if (GameState == eGameState.Paused || GameState == eGameState.QuitMenuOpened)
                GameState = eGameState.Playing;
            LifeCycleManager.Instance.OnGame_UnPause();
        }
        public virtual void OnGame_Continue()
        {
            // A continue is counted only when it comes from GamePreOver, so two continues after
            // two pre-overs give 2. Every call sets Playing, whatever the earlier state.
            if (GameState == eGameState.GamePreOver)
                ++CurrContinuesAmount;

            GameState = eGameState.Playing;
            LifeCycleManager.Instance.OnGame_Continue();
        }
        public virtual void OnGame_OnGamePreOver()
        {
            GameState = eGameState.GamePreOver;
            LifeCycleManager.Instance.OnGame_OnGamePreOver();
        }
        public virtual void OnGame_OnGameOver()
        {
            // SessionAttempts counts game overs since the last OnGame_Start, which zeroes it;
            // TotalSessionAttempts is never cleared here.
            ++StorageManager.StorageData.SessionAttempts;
            ++StorageManager.StorageData.TotalSessionAttempts;
            GameState = eGameState.GameOver;
            LifeCycleManager.Instance.OnGame_OnGameOver();
        }
        #endregion

        #region Level
        /// <summary>
        /// Level start and fail are empty hooks; only completion changes the state.
        /// </summary>
        public virtual void OnLevel_Start(LevelData i_LevelData)
        {
            
        }

        public virtual void OnLevel_Complete(LevelData i_LevelData)
        {
            GameState = eGameState.Finished;
        }

        public virtual void OnLevel_Fail(LevelData i_LevelData)
        {
           
        }
        #endregion
    }
}
