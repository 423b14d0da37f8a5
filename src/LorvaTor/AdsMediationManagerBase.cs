/*
 * Starts two ad networks once remote settings arrive and sends the game's banner, interstitial and
 * rewarded video requests to them, each gated by a remote settings flag. Either the settings
 * update or the settings timeout starts setup, and three seconds later the banner appears if it is
 * enabled. Rewarded videos try HeyZapMediation first and fall back to UnityVideo. Settings are
 * read fresh on every call, so flags that change after setup still apply. A tap counter reveals
 * the debug buttons.
 */
using UnityEngine;
using GameAnalyticsSDK;
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
namespace LorvaTor
{
    public  class AdsMediationManagerBase : LifeCycleAttacher, IRemoteSettingsEvents, IAdDebugButton
    {
        protected override int GetExecutionOrder()
        {
            return -1800;
        }
        [TitleAttribute("GDPR")]
        public bool GDPRConsent = true;
        [TitleAttribute("Debug")]
        public GameObject DebugButtons;
        [TitleAttribute("Mediation Networks")]
        public HeyZapMediation HeyZapMediation = new HeyZapMediation();
        public UnityVideo UnityVideo = new UnityVideo();
        Action m_RewardVideoCallback;

        /// <summary>
        /// Handed by reference to HeyZapMediation.Init; each callback is keyed by a string and
        /// takes a bool.
        /// </summary>
        public Dictionary<string,System.Action<bool>> OnBannerStateChange = new Dictionary<string,System.Action<bool>>();
        string m_Network;
        [ShowInInspector]
        GameRemoteSettings m_GameRemoteSettings
        {
            // Not cached: every read goes back to RemoteSettingsManager.
            get { return RemoteSettingsManager.GameRemoteSettings; }
        }
       

        public bool IsBannerVisible
        {
            get
            {
                // Reports false rather than throwing when HeyZapMediation is null.
                return (HeyZapMediation != null) ? HeyZapMediation.IsBannerVisible : false;
            }
        }

        /// <summary>
        /// The update and timeout paths do the same work, so whichever arrives first runs setup and
        /// the later one is ignored by m_IsInit.
        /// </summary>
        public void OnRemote_SettingsUpdate(GameRemoteSettings i_GameRemoteSettings)
        {
            onRemoteSettingsReady(i_GameRemoteSettings);
        }
        public void OnRemote_SettingsTimeout(GameRemoteSettings i_GameRemoteSettings)
        {
            onRemoteSettingsReady(i_GameRemoteSettings);
        }
        void onRemoteSettingsReady(GameRemoteSettings i_GameRemoteSettings)
        {
            // Only reports a missing settings object; InitMediation still runs.
            this.m_GameRemoteSettings.ShowDebugErrorIfNull(this.name, "OnRemote_SettingsTimeout", "m_GameRemoteSettings");
            InitMediation();
        }
        bool m_IsInit;



        public void InitMediation()
        {



            if (!m_IsInit)
            {
                // Set before the network Init calls, so later calls skip setup even if one of
                // those calls throws.
                m_IsInit = true;
                HeyZapMediation.Init(ref OnBannerStateChange);

               

                UnityVideo.Init(GlobalConfig<GameSettings>.Instance.AdsMediation.UnityIDAndroid, GlobalConfig<GameSettings>.Instance.AdsMediation.UnityIDIOS, "rewardedVideo");
                // Invoke finds LateStart by its name string, so renaming that method stops the
                // delayed banner without a compile error.
                Invoke("LateStart", 3f);
            }
            else
            {

            }
        }
        private void LateStart()
        {
            if (m_GameRemoteSettings.IsBannerEnabled)
            {
                ShowBanner();
            }
            if (m_GameRemoteSettings.IsInterstitialEnabled)
            {
            }
        }
      
        public void ShowBanner()
        {
            // The flag is checked again here, so direct callers can't show a banner that remote
            // settings have turned off.
            if (m_GameRemoteSettings.IsBannerEnabled)
            {
                HeyZapMediation.ShowBanner();
            }
            else
            {
            }
        }
        public void HideBanner()
        {
            HeyZapMediation.HideBanner();
        }
        public void ShowInterstitial()
        {
            if (m_GameRemoteSettings.IsInterstitialEnabled)
            {
                HeyZapMediation.ShowInterstitial();
            }
            else
            {
            }
        }
        public void ShowRewardVideo()
        {
            this.ShowRewardVideo(null);
        }
        public void ShowRewardVideo(Action<string> i_RewardCallback)
        {
            // In the editor no ad is shown and the callback gets "None" at once; the callback is
            // null when the call comes through the parameterless overload.
            if(Application.isEditor)
            {
            
                i_RewardCallback.InvokeSafe("None");
                return;
            }
            if (m_GameRemoteSettings.IsVideosEnabled)
            {
                // HeyZapMediation has priority, and UnityVideo is tried only when it has no video.
                if (HeyZapMediation.IsRewardVideoAvailable())
                {
                    HeyZapMediation.ShowRewardVideo(i_RewardCallback, null, null);
                }
                else
                {
                    if (UnityVideo.IsRewardVideoAvailable())
                    {
                        UnityVideo.ShowReward(i_RewardCallback, null, null);
                    }
                    else
                    {
                        // When neither network has a video the callback is never invoked, so
                        // callers must not wait on it.
                        AnalyticsManager.LogEvent("Ads", "HeyZap + UnityAds RewardVideo NoFill", "None", 0);
                    }
                }
            }
            else
            {
            }
        }
        public void RequestBanner()
        {
            
        }
        public void RequestInterstital()
        {
            
        }
        public bool IsInterstitialLoaded()
        {
            // Checks only HeyZapMediation, because interstitials go through no other network.
            return HeyZapMediation.IsInterstitialAvailable();
        }
        public bool IsRewardVideoLoaded()
        {
            // Matches the fallback order in ShowRewardVideo, but doesn't check IsVideosEnabled, so
            // a true result doesn't mean a video will play.
            return HeyZapMediation.IsRewardVideoAvailable() || UnityVideo.IsRewardVideoAvailable();
        }
        public void ShowTestSuite()
        {
            HeyZapMediation.ShowTestSuite();
        }
        int m_TestSuiteDebugCounterClick;
        public void ShowTestSuiteDebugClick()
        {
            m_TestSuiteDebugCounterClick++;
            // Resets only when the buttons are shown, so once past five taps every further tap
            // checks the flag again.
            if (m_TestSuiteDebugCounterClick >= 5)
            {
                if (RemoteSettingsManager.GameRemoteSettings.IsAdsDebugEnabled || Application.isEditor)
                {
                    DebugButtons.SetActive(true);
                    m_TestSuiteDebugCounterClick = 0;
                    AnalyticsManager.LogEvent("Test", "ShowingAdsDebugButtons", "None", 0);
                }
            }
        }

        [Button]
        public void ToggleBannerVisiblityDebug()
        {
            // Flips the flag directly and skips the remote settings checks.
            HeyZapMediation.IsBannerVisible = !HeyZapMediation.IsBannerVisible;
        }
    }
}
