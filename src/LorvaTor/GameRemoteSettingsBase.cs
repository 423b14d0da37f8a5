/*
 * Holds the game's remote feature switches; each switch pairs a local default, edited in the
 * inspector, with a read-only property that works out the live value again on every read. Each
 * property passes its own key and default to getRemoteBoolValue. That method checks the static
 * flag RemoteSettingsManager.s_WasLastUpdatedFromServer. Until the server has answered, every
 * property returns its local default. After that, it returns the value Unity Remote Settings holds
 * for the key. Nothing is cached, so the same property can return a different value once an update
 * arrives.
 */
namespace LorvaTor {
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.Events;
    using UnityEngine.Audio;
    using Sirenix.OdinInspector;
    using Sirenix.Serialization;
    using Sirenix.Utilities;


    public class GameRemoteSettingsBase
    {
        /// <summary>
        /// The 60-wide group cell shows the editable default and the zero-width cell shows the live
        /// value beside it; the title's leading spaces line the header up over these two columns.
        /// </summary>
        [HorizontalGroup("IsDebugEnabled", 60f, Title = "                               Default | Remote")]
        [LabelText("IsDebugEnabled")]
        [OdinSerialize]
        bool m_IsDebugEnabledDefault = false;
        /// <summary>
        /// The key string must match the server key exactly; here, as in every switch, it is
        /// written the same as the property name.
        /// </summary>
        [HorizontalGroup("IsDebugEnabled", 0f)]
        [HideLabel, ReadOnly, ShowInInspector]
        public bool IsDebugEnabled { get => getRemoteBoolValue("IsDebugEnabled", m_IsDebugEnabledDefault); }

        [HorizontalGroup("IsAdsDebugEnabled", 60f)]
        [LabelText("IsAdsDebugEnabled")]
        [OdinSerialize]
        bool m_IsAdsDebugEnabledDefault = false;
        [HorizontalGroup("IsAdsDebugEnabled", 0f)]
        [HideLabel, ReadOnly, ShowInInspector]
        public bool IsAdsDebugEnabled { get => getRemoteBoolValue("IsAdsDebugEnabled", m_IsAdsDebugEnabledDefault); }




        [HorizontalGroup("IsFPSVisible", 60f)]
        [LabelText("IsFPSVisible")]
        [OdinSerialize]
        bool m_IsFPSVisibleDefault = false;
        [HorizontalGroup("IsFPSVisible", 0f)]
        [HideLabel, ReadOnly, ShowInInspector]
        public bool IsFPSVisible { get => getRemoteBoolValue("IsFPSVisible", m_IsFPSVisibleDefault); }




        [HorizontalGroup("IsInterstitialEnabled", 60f)]
        [LabelText("IsInterstitialEnabled")]
        [OdinSerialize]
        bool m_IsInterstitialEnabledDefault = false;
        [HorizontalGroup("IsInterstitialEnabled", 0f)]
        [HideLabel, ReadOnly, ShowInInspector]
        public bool IsInterstitialEnabled { get => getRemoteBoolValue("IsInterstitialEnabled", m_IsInterstitialEnabledDefault); }



        [HorizontalGroup("IsBannerEnabled", 60f)]
        [LabelText("IsBannerEnabled")]
        [OdinSerialize]
        bool m_IsBannerEnabledDefault = false;
        [HorizontalGroup("IsBannerEnabled", 0f)]
        [HideLabel, ReadOnly, ShowInInspector]
        public bool IsBannerEnabled { get => getRemoteBoolValue("IsBannerEnabled", m_IsBannerEnabledDefault); }


        [HorizontalGroup("IsVideosEnabled", 60f)]
        [LabelText("IsVideosEnabled")]
        [OdinSerialize]
        bool m_IsVideosEnabledDefault = false;
        [HorizontalGroup("IsVideosEnabled", 0f)]
        [HideLabel, ReadOnly, ShowInInspector]
        public bool IsVideosEnabled { get => getRemoteBoolValue("IsVideosEnabled", m_IsVideosEnabledDefault); }


        [HorizontalGroup("IsUnityAdsEnabled", 60f)]
        [LabelText("IsUnityAdsEnabled")]
        [OdinSerialize]
        bool m_IsUnityAdsEnabledDefault = false;
        [HorizontalGroup("IsUnityAdsEnabled", 0f)]
        [HideLabel, ReadOnly, ShowInInspector]
        public bool IsUnityAdsEnabled { get => getRemoteBoolValue("IsUnityAdsEnabled", m_IsUnityAdsEnabledDefault); }


        [HorizontalGroup("IsContinueAllowed", 60f)]
        [LabelText("IsContinueAllowed")]
        [OdinSerialize]
        bool m_IsContinueAllowedDefault = false;
        [HorizontalGroup("IsContinueAllowed", 0f)]
        [HideLabel, ReadOnly, ShowInInspector]
        public bool IsContinueAllowed { get => getRemoteBoolValue("IsContinueAllowed", m_IsContinueAllowedDefault); }







        #region Interface
        /// <summary>
        /// Example: with the flag still false and a default of true, this returns true whatever the
        /// server holds. With the flag true and the server storing IsBannerEnabled as false, it
        /// returns false. If the server lacks the key, RemoteSettings.GetBool returns the default
        /// passed in.
        /// </summary>
        bool getRemoteBoolValue(string i_Key, bool i_DefaultValue) {
            // The initial false is always overwritten by one of the two branches below.
            bool l_RemoteValue = false;
            if (RemoteSettingsManager.s_WasLastUpdatedFromServer) {
                l_RemoteValue = UnityEngine.RemoteSettings.GetBool(i_Key, i_DefaultValue);
            } else {
                l_RemoteValue = i_DefaultValue;
            }
            return l_RemoteValue;
        }
        #endregion Interface
    }
}
