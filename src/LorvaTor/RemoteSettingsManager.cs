/*
 * Waits for Unity Remote Settings to finish and falls back to a timeout path if it does not finish
 * in time. OnInit_AppLaunch schedules StartWithTimeout after RemoteSettingsTimeoutSeconds. The
 * Completed handler records in the static s_WasLastUpdatedFromServer whether the data came from
 * the server, and on a server result cancels that schedule and forwards an update to
 * LifeCycleManager. If the timer fires first, the timeout path tells LifeCycleManager and forces a
 * fresh fetch. A later Completed from that fetch can still raise an update.
 */
namespace LorvaTor {
    using System;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.Events;
    using Sirenix.OdinInspector;
    using Sirenix.Serialization;
    using Sirenix.Utilities;

    [ExecutionOrder(-1900)]
    public class RemoteSettingsManager : LifeCycleAttacher, IRemoteSettingsEvents, IInitializationEvents
    {
        [Title("Unity RemoteSettings URL", horizontalLine: true, bold: true)]
        [HideLabel]
        [PropertyOrder(-2)]
        public string URL = "https://operate.dashboard.unity3d.com/organizations/YOUR_ORGANIZATION_ID/projects/YOUR_PROJECT_ID/analytics/remote_settings";



        [Title("Game RemoteSettings", horizontalLine: true, bold: true)]
        [PropertyOrder(0)]
        public int RemoteSettingsTimeoutSeconds = 12;

        [SerializeField]
        [OdinSerialize]
        [PropertyOrder(1)]
        public GameRemoteSettings GameRemoteSettings = new GameRemoteSettings();

        /// <summary>
        /// Static and false at start, so GameRemoteSettingsBase returns local defaults until the
        /// first server-backed completion sets it.
        /// </summary>
        public static bool s_WasLastUpdatedFromServer = false;
        [ReadOnly]
        [ShowInInspector]
        bool m_IsStartWithTimeoutEnabled = true;




        protected override int GetExecutionOrder() { return -1900; }

        [Button]
        [PropertyOrder(-1)]
        public void OpenUnityRemoteSettingsURL() {
            Application.OpenURL(URL);
        }


        /// <summary>
        /// Builds a multi-line text of the switches for logging; each getter is read at call time,
        /// so the text shows defaults or remote values depending on the flag at that moment.
        /// </summary>
        public string RemoteState => $"\n                      IsDebugEnabled: {GameRemoteSettings.IsDebugEnabled} \n                      IsAdsDebugEnabled: {GameRemoteSettings.IsAdsDebugEnabled} \n                      IsBannerEnabled: {GameRemoteSettings.IsBannerEnabled} \n                      IsInterstitialEnabled: {GameRemoteSettings.IsInterstitialEnabled} \n                      IsVideosEnabled: {GameRemoteSettings.IsVideosEnabled} \n                      IsUnityAdsEnabled: {GameRemoteSettings.IsUnityAdsEnabled}";



        #region Interface
        public virtual void OnInit_AppLaunch() {
            // Example: with the default of 12, StartWithTimeout runs 12 seconds after launch
            // unless RemoteSettings_Completed cancels it first.
            Invoke(nameof(StartWithTimeout), RemoteSettingsTimeoutSeconds);
        }

        public virtual void OnInit_Init() { }
        #endregion Interface




        #region Overrides
        public override void OnEnable() {
            base.OnEnable();
            // The handler is subscribed only while the component is enabled, so a completion that
            // arrives while it is disabled is not seen.
            RemoteSettings.Completed += RemoteSettings_Completed;
        }
        public override void OnDisable() {
            base.OnDisable();
            RemoteSettings.Completed -= RemoteSettings_Completed;
        }
        #endregion Overrides


        private void StartWithTimeout() {
            if (m_IsStartWithTimeoutEnabled) {
                OnRemote_SettingsTimeout(GameRemoteSettings);
            }
        }


        private void RemoteSettings_Completed(bool wasUpdatedFromServer, bool settingsChanged, int serverResponse) {
            // Set before the update is forwarded, so listeners reading GameRemoteSettings already
            // get remote values.
            s_WasLastUpdatedFromServer = wasUpdatedFromServer;

            // Only a server answer cancels the timeout; a completion from cached or local data
            // leaves it to run the timeout path.
            if (wasUpdatedFromServer) {
                CancelInvoke(nameof(StartWithTimeout));
                OnRemote_SettingsUpdate(GameRemoteSettings);
            }
        }

        private void delayRemoteUpdate() {
            OnRemote_SettingsUpdate(GameRemoteSettings);
        }


        #region IRemoteSettingsEvents
        public void OnRemote_SettingsUpdate(GameRemoteSettings i_GameRemoteSettings) {
            GC.Collect();
            // Stops a timeout that is still queued from firing after this update.
            m_IsStartWithTimeoutEnabled = false;

            if (Singleton<LifeCycleManager>.Instance != null) {
                Singleton<LifeCycleManager>.Instance.OnRemote_SettingsUpdate(i_GameRemoteSettings);
            }
        }
        public void OnRemote_SettingsTimeout(GameRemoteSettings i_GameRemoteSettings) {
            m_IsStartWithTimeoutEnabled = false;
            // Asks for a new fetch; its Completed can still deliver a server update after the
            // timeout has already been reported.
            RemoteSettings.ForceUpdate();

            if (Singleton<LifeCycleManager>.Instance != null) {
                Singleton<LifeCycleManager>.Instance.OnRemote_SettingsTimeout(i_GameRemoteSettings);
            }
        }
        #endregion IRemoteSettingsEvents
    }
}
