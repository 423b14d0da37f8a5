/*
 * Holds two inspector-editable values in a singleton config asset that GlobalConfig places under
 * Resources/LocalManagers.
 */
using UnityEngine;
using LorvaTor;
using Sirenix.OdinInspector;
using Sirenix.Utilities;

[CreateAssetMenu(menuName = "LocalManagers/GameManagerLocal")]
[GlobalConfig("Resources/LocalManagers", UseAsset = true)]
[HideMonoScript]
[HideReferenceObjectPicker]
public class GameManagerLocal : GlobalConfig<GameManagerLocal>
{
    public int Test1 = 3;
    public bool Test2 = true;
}
