/*
 * Asset of ammo spawn tuning: a chance evaluated per step, a horizontal position limit and a step
 * position range.
 */
using UnityEngine;

[CreateAssetMenu(fileName="AmmoSpawnSetting", menuName="data/AmmoSpawnSetting", order = 1)]
public class AmmoSpawnSetting : ScriptableObject
{
    public MKChanceValue spawnChanceInSteps;

    public float maxPositionX;

    public int minStepPos;
    public int maxStepPos;
}
