/*
 * Serialized level definitions for one layout: floor count range, enemy speed range, ammo chance,
 * wave sizes per floor and weighted enemy types. calcLevel stores floorCount.value in
 * floorCountFinal, which is hidden from the inspector, so later reads use one fixed count.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FloorData02
{
    public MKRangeIntValue waveCount;
    public MKRangeIntValue countEnemyInWave;
}

[System.Serializable]
public class LevelData02
{
    [System.Serializable]
    public class EnemyChance
    {
        public EnemyBase.EnemyType enemy;
        public int chance;
    }

    public MKRangeIntValue floorCount;

    public MKRangeValue enemyVelocity;

    public MKChanceValue spawnAmmoChance;

    public FloorData02 floorData02;

    public List<EnemyChance> enemies;

    [HideInInspector]
    public int floorCountFinal;

    public void calcLevel()
    {
        floorCountFinal = floorCount.value;
    }

    /// <summary>
    /// Weighted pick: sums the chances, draws an int in [0, sum) and subtracts the weights in order
    /// until the draw goes negative. With weights 3 and 1, draws 0 to 2 pick the first enemy and 3
    /// picks the second.
    /// </summary>
    public EnemyBase.EnemyType getEnemyType()
    {
        int lChanceSum = 0;

        foreach (EnemyChance lEnemyChance in enemies)
        {
            lChanceSum +=  lEnemyChance.chance;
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

        // Reached when the sum is 0 (an empty list or all-zero weights), since Random.Range(0, 0)
        // returns 0 and no subtraction goes negative.
        return EnemyBase.EnemyType.WALK;
    }
}

[CreateAssetMenu(fileName="LevelManagerSetting02", menuName="data/LevelManagerSetting02", order = 1)]
public class LevelManagerSetting02 : ScriptableObject
{
    public List<LevelData02> levels;
}
