/*
 * Level definitions that group wave sizes and ammo spawn chance with bullet counts into nested
 * blocks, plus a barrel chance per floor and a stairs steps flag. WaveData is also embedded in
 * BossSettings.BossData for boss levels.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LevelData04
{
    [System.Serializable]
    public class EnemyChance
    {
        public EnemyBase.EnemyType enemy;
        public int chance;
    }

    /// <summary>
    /// Shared with BossSettings.BossData, so changing its fields changes both assets' serialized
    /// layout.
    /// </summary>
    [System.Serializable]
    public class WaveData
    {
        public MKRangeIntValue waveCount;
        public MKRangeIntValue squadCountInWave;
        public MKRangeIntValue enemyCountInSquad;
        public MKRangeValue waveDelay;
    }

    [System.Serializable]
    public class AmmoData
    {
        public MKChanceValue spawnChance;
        public MKRangeIntValue bulletCount;
    }

    public MKRangeIntValue floorCount;

    public MKRangeValue enemyVelocity;

    public AmmoData ammoData;

    public MKChanceValue spawnBarrelChanceInFloor;

    public List<EnemyChance> enemies;

    public WaveData waveData;

    public bool keepMaxStepsForStairs;

    /// <summary>
    /// Same weighted draw as the other level types: a list order of 1, 1 and 2 gives the first two
    /// enemies a quarter each and the last half.
    /// </summary>
    public EnemyBase.EnemyType getEnemyType()
    {
        int lChanceSum = 0;

        foreach (EnemyChance lEnemyChance in enemies)
        {
            lChanceSum += lEnemyChance.chance;
        }

        int lChance = Random.Range(0, lChanceSum);

        foreach (EnemyChance lEnemyChance in enemies)
        {
            lChance -= lEnemyChance.chance;

            if (lChance < 0)
            {
                return lEnemyChance.enemy;
            }
        }

        // Returned only when the weights sum to 0, including an empty list, because no subtraction
        // then makes the draw negative.
        return EnemyBase.EnemyType.WALK;
    }
}

[CreateAssetMenu(fileName="LevelManagerSetting04", menuName="data/LevelManagerSetting04", order = 1)]
public class LevelManagerSetting04 : ScriptableObject
{
    public List<LevelData04> levels;
}
