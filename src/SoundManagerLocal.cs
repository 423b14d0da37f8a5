/*
 * Singleton config asset under Resources/LocalManagers holding the UI click sound clip, marked
 * NotNull for the inspector.
 */
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using UnityEngine;

[CreateAssetMenu(menuName = "LocalManagers/SoundManagerLocal")]
[GlobalConfig("Resources/LocalManagers", UseAsset = true)]
[HideMonoScript]
[HideReferenceObjectPicker]
public class SoundManagerLocal : GlobalConfig<SoundManagerLocal>
{
    [Header("Clips")]
    [NotNull]
    public AudioClip UIClickSFX;
}
