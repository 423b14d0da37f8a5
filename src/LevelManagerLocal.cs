/*
 * Singleton config asset under Resources/LocalManagers. It holds a score, read-only in the
 * inspector, and a list of Level components.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "LocalManagers/LevelManagerLocal")]
[GlobalConfig("Resources/LocalManagers", UseAsset = true)]
[HideMonoScript]
[HideReferenceObjectPicker]
public class LevelManagerLocal : GlobalConfig<LevelManagerLocal>
{
    [ReadOnly]
    [PropertyOrder(-10)]
    public float Score = 0;

    [Header("Levels")]
    public List<Level> Levels = new List<Level>();
}
