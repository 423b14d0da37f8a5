/*
 * Debug buttons that each call one ad operation on Managers.Instance.Global.Ads, chosen from
 * IAdDebugButton's methods through ButtonBehaviour's dropdown.
 */
using LorvaTor;
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class DebugButton : ButtonBehaviour, IAdDebugButton
{
    protected override MethodInfo[] EventMethods { get { return typeof(IAdDebugButton).GetMethods(); } }

    public void RequestBanner() { Managers.Instance.Global.Ads.RequestBanner(); }
    public void ShowBanner() { Managers.Instance.Global.Ads.ShowBanner(); }
    public void HideBanner() { Managers.Instance.Global.Ads.HideBanner(); }

    public void RequestInterstital() { Managers.Instance.Global.Ads.RequestInterstital(); }
    public void ShowInterstitial() { Managers.Instance.Global.Ads.ShowInterstitial(); }

    /// <summary>
    /// The parameterless form passes an empty callback, so a reward video can be shown without
    /// handling the reward.
    /// </summary>
    public void ShowRewardVideo() { Managers.Instance.Global.Ads.ShowRewardVideo((i_Network) => { }); }
    public void ShowRewardVideo(Action<string> i_RewardCallback) { Managers.Instance.Global.Ads.ShowRewardVideo((i_Network) =>
    {
        // Hands the network name reported by the ads layer to the caller's callback.
        i_RewardCallback.InvokeSafe(i_Network);
    }); }


    public void ShowTestSuite() { Managers.Instance.Global.Ads.ShowTestSuite(); }

    /// <summary>
    /// These return what the ads manager reports; a reflective button click discards the result.
    /// </summary>
    public bool IsInterstitialLoaded() { return Managers.Instance.Global.Ads.IsInterstitialLoaded(); }
    public bool IsRewardVideoLoaded() { return Managers.Instance.Global.Ads.IsRewardVideoLoaded(); }
}
