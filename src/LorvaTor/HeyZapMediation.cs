/*
 * The HeyZap mediation network: banner, interstitial, rewarded video and test suite. Init starts
 * the SDK with the HeyZap id of the GameSettings and keeps the banner state callbacks it is
 * handed, calling each with the banner's visibility whenever that changes. Shown ads are raised as
 * IAdsEvents, and a rewarded video calls back with the network name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Heyzap;
using Sirenix.OdinInspector;
using Sirenix.Utilities;

namespace LorvaTor
{
    [Serializable]
    public class HeyZapMediation
    {
        private const string c_NetworkName = "HeyZap";

        [ShowInInspector, ReadOnly]
        private bool m_IsBannerVisible;

        private Dictionary<string, Action<bool>> m_BannerStateCallbacks;
        private Action<string> m_OnRewarded;
        private Action<string> m_OnNotCompleted;
        private Action<string> m_OnFailed;

        /// <summary>
        /// Setting it shows or hides the banner at once, with no remote settings check.
        /// </summary>
        public bool IsBannerVisible
        {
            get { return m_IsBannerVisible; }
            set
            {
                if (value)
                    ShowBanner();
                else
                    HideBanner();
            }
        }

        #region Init
        public void Init(ref Dictionary<string, Action<bool>> i_BannerStateCallbacks)
        {
            if (i_BannerStateCallbacks == null)
                i_BannerStateCallbacks = new Dictionary<string, Action<bool>>();
            m_BannerStateCallbacks = i_BannerStateCallbacks;

            HZBannerAd.SetDisplayListener(onBannerState);
            HZIncentivizedAd.SetDisplayListener(onRewardVideoState);
            HeyzapAds.Start(GlobalConfig<GameSettings>.Instance.AdsMediation.HeyZapID, HeyzapAds.FLAG_NO_OPTIONS);
        }
        #endregion

        #region Banner
        public void ShowBanner()
        {
            HZBannerAd.ShowWithOptions(new HZBannerShowOptions { Position = HZBannerShowOptions.POSITION_BOTTOM });
        }

        public void HideBanner()
        {
            HZBannerAd.Hide();
            setBannerVisible(false);
        }

        private void onBannerState(string i_State, string i_Tag)
        {
            if (i_State == "loaded")
            {
                setBannerVisible(true);
                LifeCycleManager.Instance?.OnAds_BannerShown(c_NetworkName, true);
            }
            else if (i_State == "error")
            {
                LifeCycleManager.Instance?.OnAds_BannerShown(c_NetworkName, false);
            }
        }

        private void setBannerVisible(bool i_IsVisible)
        {
            if (m_IsBannerVisible == i_IsVisible)
                return;

            m_IsBannerVisible = i_IsVisible;
            if (m_BannerStateCallbacks == null)
                return;
            foreach (Action<bool> callback in m_BannerStateCallbacks.Values.ToArray())
                callback.InvokeSafe(i_IsVisible);
        }
        #endregion

        #region Interstitial
        public bool IsInterstitialAvailable()
        {
            return HZInterstitialAd.IsAvailable();
        }

        public void ShowInterstitial()
        {
            bool isAvailable = HZInterstitialAd.IsAvailable();
            HZInterstitialAd.Show();
            LifeCycleManager.Instance?.OnAds_InterstitialShown(c_NetworkName, isAvailable);
        }
        #endregion

        #region Reward Video
        public bool IsRewardVideoAvailable()
        {
            return HZIncentivizedAd.IsAvailable();
        }

        /// <summary>
        /// Each callback gets the network name: i_OnRewarded when the video was watched to the end,
        /// i_OnNotCompleted when it was closed early, i_OnFailed when it could not play.
        /// </summary>
        public void ShowRewardVideo(Action<string> i_OnRewarded, Action<string> i_OnNotCompleted, Action<string> i_OnFailed)
        {
            m_OnRewarded = i_OnRewarded;
            m_OnNotCompleted = i_OnNotCompleted;
            m_OnFailed = i_OnFailed;
            HZIncentivizedAd.Show();
        }

        private void onRewardVideoState(string i_State, string i_Tag)
        {
            Action<string> callback;
            bool isSuccess = false;
            switch (i_State)
            {
                case "incentivized_result_complete":
                    callback = m_OnRewarded;
                    isSuccess = true;
                    break;
                case "incentivized_result_incomplete":
                    callback = m_OnNotCompleted;
                    break;
                case "failed":
                    callback = m_OnFailed;
                    break;
                default:
                    return;
            }

            m_OnRewarded = m_OnNotCompleted = m_OnFailed = null;
            LifeCycleManager.Instance?.OnAds_RewardVideoShown(c_NetworkName, isSuccess);
            callback.InvokeSafe(c_NetworkName);
        }
        #endregion

        #region Debug
        public void ShowTestSuite()
        {
            HeyzapAds.ShowMediationTestSuite();
        }
        #endregion
    }
}
