/*
 * Level definitions for another layout: player start position, floor and screen count ranges,
 * enemy speed, ammo chance, weighted enemy types, and wave and squad sizes with a delay range.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LevelData03
{
    [System.Serializable]
    public class EnemyChance
    {
        public EnemyBase.EnemyType enemy;
        public int chance;
    }

    public MrPlayer.START_POSITION_TYPE playerPosition;

    public MKRangeIntValue floorCount;
    public MKRangeIntValue screenCount;

    public MKRangeValue enemyVelocity;

    public MKChanceValue spawnAmmoChance;

    public List<EnemyChance> enemies;

    public MKRangeIntValue waveCount;
    public MKRangeIntValue squadCountInWave;
    public MKRangeIntValue enemyCountInSquad;
    public MKRangeValue waveDelay;

    /// <summary>
    /// Draws an int below the total weight and walks the list, taking the entry whose weight pushes
    /// the remainder below zero; weights 2, 2 and 1 give the third enemy only on a draw of 4.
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

        // Fallback when the total weight is 0, because the draw is then 0 and never drops below
        // zero.
        return EnemyBase.EnemyType.WALK;
    }
}

[CreateAssetMenu(fileName="LevelManagerSetting03", menuName="data/LevelManagerSetting03", order = 1)]
public class LevelManagerSetting03 : ScriptableObject
{
    public List<LevelData03> levels;
}
