/*
 * Asset with one flag that says whether the VIP can die.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "VIPSetting", menuName = "data/VIPSetting", order = 1)]
public class VIPSetting : ScriptableObject {

    public bool canDie;

}
