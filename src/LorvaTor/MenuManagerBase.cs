/*
 * Handles the menu screens. The screens report their open and close steps here, and this
 * forwards them to the LifeCycleManager as the IMenuEvents (it is their source, so it is left out
 * of the IMenuEvents listeners). It opens screens by name, and it follows the game loop:
 * - core loop awake (each load of the main scene): the welcome screens with OpenOnStart open;
 *   OnGame_Start closes them;
 * - OnGame_Pause opens the pause screen, unless the message box is open (the quit dialog pauses
 *   the game too); OnGame_UnPause closes it;
 * - OnGame_OnGamePreOver opens the continue screen; OnGame_Continue and OnGame_OnGameOver close it;
 * - core loop end (the main scene is unloaded): every open screen closes.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace LorvaTor {
    public class MenuManagerBase : LifeCycleAttacher, IMenuEvents, ICoreLoopEvents, IGameLoopEvents {
        [ReadOnly]
        public MenuScreensRefs MenuScreensRefs;

        [Header("The continue screen opened by the game's pre-over (empty: none)")]
        public string ContinueScreenName = "Screen_Continue2";

        protected override int GetExecutionOrder() {
            return -2100;
        }

        #region Screens
        /// <summary>
        /// Opens the screen whose object name or class name is i_ScreenName.
        /// </summary>
        public virtual void OpenMenuScreen(string i_ScreenName) {
            MenuScreenBase screen = GetMenuScreen(i_ScreenName);
            if (screen != null)
                screen.Open();
        }

        public MenuScreenBase GetMenuScreen(string i_ScreenName) {
            if (MenuScreensRefs == null || string.IsNullOrEmpty(i_ScreenName))
                return null;
            foreach (MenuScreenBase screen in MenuScreensRefs.Screens) {
                if (IsNamed(screen, i_ScreenName))
                    return screen;
            }
            return IsNamed(MenuScreensRefs.MessageBox, i_ScreenName) ? MenuScreensRefs.MessageBox : null;
        }

        private static bool IsNamed(MenuScreenBase i_Screen, string i_ScreenName) {
            return i_Screen != null && (i_Screen.name == i_ScreenName || i_Screen.GetType().Name == i_ScreenName);
        }

        private void CloseMenuScreenIfOpen(string i_ScreenName) {
            MenuScreenBase screen = GetMenuScreen(i_ScreenName);
            if (screen != null && screen.IsOpen)
                screen.Close();
        }
        #endregion

        #region IMenuEvents
        public virtual void OnMenu_ScreenOpenStart(MenuScreenBase i_MenuScreen) {
            if (LifeCycleManager.Instance != null)
                LifeCycleManager.Instance.OnMenu_ScreenOpenStart(i_MenuScreen);
        }

        public virtual void OnMenu_ScreenOpenEnd(MenuScreenBase i_MenuScreen) {
            if (LifeCycleManager.Instance != null)
                LifeCycleManager.Instance.OnMenu_ScreenOpenEnd(i_MenuScreen);
        }

        public virtual void OnMenu_ScreenCloseStart(MenuScreenBase i_MenuScreen) {
            if (LifeCycleManager.Instance != null)
                LifeCycleManager.Instance.OnMenu_ScreenCloseStart(i_MenuScreen);
        }

        public virtual void OnMenu_ScreenCloseEnd(MenuScreenBase i_MenuScreen) {
            if (LifeCycleManager.Instance != null)
                LifeCycleManager.Instance.OnMenu_ScreenCloseEnd(i_MenuScreen);
        }
        #endregion

        #region ICoreLoopEvents
        public virtual void OnCoreLoop_Awake() {
            if (MenuScreensRefs == null)
                MenuScreensRefs = FindObjectOfType<MenuScreensRefs>();
            if (MenuScreensRefs == null)
                return;
            foreach (MenuScreenBase screen in MenuScreensRefs.Screens) {
                Screen_Welcome welcome = screen as Screen_Welcome;
                if (welcome != null && welcome.OpenOnStart)
                    welcome.Open();
            }
        }

        public virtual void OnCoreLoop_Start() { }

        public virtual void OnCoreLoop_End() {
            if (MenuScreensRefs == null)
                return;
            foreach (MenuScreenBase screen in MenuScreensRefs.Screens) {
                if (screen != null && screen.IsOpen)
                    screen.Close();
            }
        }

        public virtual void OnCoreLoop_Update() { }
        public virtual void OnCoreLoop_FixedUpdate() { }
        #endregion

        #region IGameLoopEvents
        public virtual void OnGame_ModeSelection(eGameMode i_GameMode) { }

        public virtual void OnGame_Start() {
            if (MenuScreensRefs == null)
                return;
            foreach (MenuScreenBase screen in MenuScreensRefs.Screens) {
                if (screen is Screen_Welcome)
                    screen.Close();
            }
        }

        public virtual void OnGame_Reset() { }

        public virtual void OnGame_Pause() {
            if (MenuScreensRefs == null)
                return;
            if (MenuScreensRefs.MessageBox != null && MenuScreensRefs.MessageBox.IsOpen)
                return;
            OpenMenuScreen("Screen_Pause");
        }

        public virtual void OnGame_UnPause() {
            CloseMenuScreenIfOpen("Screen_Pause");
        }

        public virtual void OnGame_Continue() {
            CloseMenuScreenIfOpen(ContinueScreenName);
        }

        public virtual void OnGame_OnGamePreOver() {
            OpenMenuScreen(ContinueScreenName);
        }

        public virtual void OnGame_OnGameOver() {
            CloseMenuScreenIfOpen(ContinueScreenName);
        }
        #endregion
    }
}
