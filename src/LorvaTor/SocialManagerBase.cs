/*
 * Social manager that runs at execution order -2400. Login and Logout take no action. Every
 * game-loop and social-login callback is an empty virtual, so subclasses can override only the
 * events they need.
 */
namespace LorvaTor {
    using Sirenix.OdinInspector;
    using UnityEngine;

    public class SocialManagerBase : LifeCycleAttacher, IGameLoopEvents, ISocialEvents {
        protected override int GetExecutionOrder() { return -2400; }




        #region Callbacks  



        #region Interface
        /// <summary>
        /// The platform argument is not used, so calling this has no effect.
        /// </summary>
        public void Login(eSocialPlatform i_SocialPlatform) {

        }

        public void Logout() {

        }
        #endregion Interface



        #region IGameLoopEvents
        public virtual void OnGame_ModeSelection(eGameMode i_GameMode) {
        }
        public virtual void OnGame_Start() {
        }
        public virtual void OnGame_Reset() {
        }
        public virtual void OnGame_Pause() {
        }
        public virtual void OnGame_UnPause() {
        }
        public virtual void OnGame_Continue() {
        }
        public virtual void OnGame_OnGamePreOver() {
        }
        public virtual void OnGame_OnGameOver() {
        }
        #endregion IGameLoopEvents



        #region ISocialEvents
        public virtual void OnSocial_FacebookLogin() {
        }
        public virtual void OnSocial_GameCenterLogin() {
        }
        public virtual void OnSocial_GooglePlayLogin() {
        }
        #endregion ISocialEvents

        #endregion Callbacks

    }
}
