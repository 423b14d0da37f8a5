/*
 * Asset of landmine reload and place-choosing times, the floor range for placement, and the two
 * prefabs it uses.
 */
using UnityEngine;

[CreateAssetMenu(fileName="LandmineSetting", menuName="data/LandmineSetting", order = 1)]
public class LandmineSetting : ScriptableObject
{
    public float timeReload;
    public float timeChoosePlace;

    public MKRangeIntValue floorPlace;

    public GameObject lanminePrefab;
    public GameObject lanmineChoosePrefab;
}
