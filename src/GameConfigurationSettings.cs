/*
 * Asset holding levelRateUs, a list of level indices that the inspector note marks as zero-based.
 */
using UnityEngine;
using System.Collections.Generic;
using Sirenix.OdinInspector;

[CreateAssetMenu(fileName="GameConfigurationSettings", menuName="data/GameConfigurationSettings", order = 1)]
public class GameConfigurationSettings : ScriptableObject
{
    [InfoBox("Levels are offset of 1, meaning 2 is Level3")]
    public List<int> levelRateUs;
}
