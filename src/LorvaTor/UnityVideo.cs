/*
 * The Unity Ads network, for rewarded videos only (the fallback of HeyZapMediation). Init starts
 * the SDK with the game id of the platform and keeps the placement; a video's end is raised as an
 * IAdsEvents event and calls back with the network name.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Advertisements;

namespace LorvaTor
{
    [Serializable]
    public class UnityVideo
    {
        private const string c_NetworkName = "UnityAds";

        [ShowInInspector, ReadOnly]
        private string m_PlacementId;

        public void Init(string i_AndroidGameId, string i_IosGameId, string i_PlacementId)
        {
            m_PlacementId = i_PlacementId;
            string gameId = Application.platform == RuntimePlatform.IPhonePlayer ? i_IosGameId : i_AndroidGameId;
            Advertisement.Initialize(gameId, false);
        }

        public bool IsRewardVideoAvailable()
        {
            return Advertisement.IsReady(m_PlacementId);
        }

        /// <summary>
        /// Each callback gets the network name: i_OnRewarded when the video was watched to the end,
        /// i_OnSkipped when it was skipped, i_OnFailed when it could not play.
        /// </summary>
        public void ShowReward(Action<string> i_OnRewarded, Action<string> i_OnSkipped, Action<string> i_OnFailed)
        {
            Advertisement.Show(m_PlacementId, new ShowOptions
            {
                resultCallback = (ShowResult i_Result) =>
                {
                    LifeCycleManager.Instance?.OnAds_RewardVideoShown(c_NetworkName, i_Result == ShowResult.Finished);
                    switch (i_Result)
                    {
                        case ShowResult.Finished:
                            i_OnRewarded.InvokeSafe(c_NetworkName);
                            break;
                        case ShowResult.Skipped:
                            i_OnSkipped.InvokeSafe(c_NetworkName);
                            break;
                        default:
                            i_OnFailed.InvokeSafe(c_NetworkName);
                            break;
                    }
                }
            });
        }
    }
}
