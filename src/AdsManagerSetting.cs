/*
 * Asset holding the number of game overs between interstitials, read by AdsManager, and a bullet
 * amount.
 */
using UnityEngine;

[CreateAssetMenu(fileName="AdsManagerSetting", menuName="data/AdsManagerSetting", order = 1)]
public class AdsManagerSetting : ScriptableObject
{
    public int countGameOverToShowInterstical;

    public int countAddBullets;
}
