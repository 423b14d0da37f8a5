/*
 * A ButtonBehaviour that offers the IAdsEvents methods in its dropdown; each one forwards its
 * network name and success flag to LifeCycleManager.Instance.
 */
using LorvaTor;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdsMediationEventsBehaviour : ButtonBehaviour, LorvaTor.IAdsEvents
{
    #region GameEventsInterface
    /// <summary>
    /// Reflects over the interface type, not this class, so only IAdsEvents methods can be bound to
    /// the click.
    /// </summary>
    protected override MethodInfo[] EventMethods { get { return typeof(LorvaTor.IAdsEvents).GetMethods(); } }

    //IAdsEvents
    public void OnAds_BannerShown(string i_AdNetwork, bool i_Success) { LifeCycleManager.Instance.OnAds_BannerShown(i_AdNetwork, i_Success); }
    public void OnAds_InterstitialShown(string i_AdNetwork, bool i_Success) { LifeCycleManager.Instance.OnAds_InterstitialShown(i_AdNetwork, i_Success); }
    public void OnAds_RewardVideoShown(string i_AdNetwork, bool i_Success) { LifeCycleManager.Instance.OnAds_RewardVideoShown(i_AdNetwork, i_Success); }
    #endregion
}
