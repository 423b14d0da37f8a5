/*
 * Spawns enemy waves around the player's floor in response to player and enemy events. When the
 * player is ready to attack, it loads the wave count and enemy velocity from the level data and
 * calls spawnWave, which builds spawn positions on nearby floors or at the screen edges and
 * instantiates squads there. Outside boss mode a single spawnWave uses up every remaining wave at
 * once; in boss mode waves repeat on a timer until the boss dies. When all enemies are dead and no
 * waves remain, it clears the floor, enters boss mode on the top floor, or completes the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemySpawner : MonoBehaviour
{
    [System.Serializable]
    public class GradientData
    {
        public GameObject darkSpritePrefab;
        public Transform gradientPosition;
    }

    public BossSettings bossSettings;
    public float spawnScreenDeltaPositionX = 0; //Расстояние на котором создаётся враг
    /// <summary>
    /// Gap along dir between consecutive enemies at one spawn point.
    /// </summary>
    public float deltaRespown = 0;
    /// <summary>
    /// Extra gap along dir added before every squad after the first at the same point.
    /// </summary>
    public MKRangeValue deltaWaveRespown;
    /// <summary>
    /// How many floors above and below the player's floor are searched for spawn points; Start
    /// makes both non-negative.
    /// </summary>
    public int maxFloorId;
    public int minFloorId;

    public GradientData gradientData;

    /// <summary>
    /// Waves still to spawn; spawnWave returns immediately when it is 0.
    /// </summary>
    private int mWaveCount = 0;
    private float mEnemyVelocity;
    private BossSpawnState mBossSpawnState;
    //Respawn   -1--0--1
    private List<EnemySpawnPosition> mEnemySpawnPositions;

    /// <summary>
    /// A spawn point whose positionX advances by dir after each enemy and squad, so units spawned
    /// there line up instead of overlapping. Example: positionX 10, dir 1 and deltaRespown 1.5 give
    /// enemies at 10, 11.5 and 13.
    /// </summary>
    private class EnemySpawnPosition
    {
        public float positionX;
        public float positionY;
        public bool isRight;
        public Floor floor;
        public float dir;
        public bool isFirstSquad;

        public EnemySpawnPosition(float aPositionX, bool aIsRight, Floor aFloor)
        {
            positionX = aPositionX;
            isRight = aIsRight;
            floor = aFloor;
            // Points flagged right advance toward negative x, all others toward positive x.
            dir = isRight ? -1 : 1;
            isFirstSquad = true;

            // Without a floor, the point uses the player's floor and the player's height.
            if (floor == null)
            {
                floor = MrPlayer.getInstance().activeFloor;
                positionY = MrPlayer.getInstance().transform.position.y;
            }
            else
            {
                positionY = aFloor.transform.position.y;
            }
        }
    }

    /// <summary>
    /// bossMode is entered once the top floor is cleared; bossCreate asks the next spawnWave to
    /// create the boss itself.
    /// </summary>
    private class BossSpawnState
    {
        public bool bossMode;
        public bool bossCreate;
    }

    // Use this for initialization
    void Start()
    {
        mBossSpawnState = new BossSpawnState();
        mBossSpawnState.bossMode = false;

        // Example: max 0 and min -3 become max 1 and min 3; negative values count by their size.
        if (maxFloorId <= 0 && minFloorId <= 0)
        {
            maxFloorId = 1;
        }

        maxFloorId = Mathf.Abs(maxFloorId);
        minFloorId = Mathf.Abs(minFloorId);

        MrPlayerStateManager.getInstance().addMRPlayerRevivedListener(playerRevivedCallback);
        MrPlayerStateManager.getInstance().addPlayerReadyToAttackListener(playerReadyToAttackCallback);

        EnemyManager.getInstance().addAllEnemyDieListener(allEnemyDieCallback);
        EnemyManager.getInstance().addEnemyDieListener(enemyDieCallback);
    }

    private void OnDestroy()
    {
        MrPlayerStateManager.getInstance().removeMRPlayerRevivedListener(playerRevivedCallback);
        MrPlayerStateManager.getInstance().removePlayerReadyToAttackListener(playerReadyToAttackCallback);
        EnemyManager.getInstance().removeAllEnemyDieListener(allEnemyDieCallback);
        EnemyManager.getInstance().removeEnemyDieListener(enemyDieCallback);
    }

    private void addSpawnPositionLeft()
    {
        mEnemySpawnPositions.Add(new EnemySpawnPosition(-ScreenManager.getInstance().screenId * ScreenManager.getInstance().screenWidth - (ScreenManager.getInstance().screenWidth * 0.5f + spawnScreenDeltaPositionX), false, null));
    }

    private void addSpawnPositionRight()
    {
        mEnemySpawnPositions.Add(new EnemySpawnPosition(-ScreenManager.getInstance().screenId * ScreenManager.getInstance().screenWidth + (ScreenManager.getInstance().screenWidth * 0.5f + spawnScreenDeltaPositionX), true, null));
    }

    private void spawnWave()
    {
        if (mWaveCount == 0) return;
        // This call counts as one wave.
        mWaveCount--;

        if (mEnemySpawnPositions == null) mEnemySpawnPositions = new List<EnemySpawnPosition>();
        else mEnemySpawnPositions.Clear();

        Floor currFloor = MrPlayer.getInstance().activeFloor;

        // Floors above the player: each floor found gets a point half a screen plus
        // spawnScreenDeltaPositionX from the centre, on the right unless the floor is isRight. The
        // scan stops at the first missing floor.
        for (int i = 1; i <= maxFloorId; i++)
        {
            Floor f = FloorsManager.getInstance().getFloor(ScreenManager.getInstance().screenId, currFloor.floorId + i);
            if (f == null) break;
            mEnemySpawnPositions.Add(new EnemySpawnPosition(!f.isRight ? ScreenManager.getInstance().screenWidth * 0.5f + spawnScreenDeltaPositionX : -(ScreenManager.getInstance().screenWidth * 0.5f + spawnScreenDeltaPositionX), f.isRight, f));
        }

        // The same scan for floors below the player.
        for (int i = 1; i <= minFloorId; i++)
        {
            Floor f = FloorsManager.getInstance().getFloor(ScreenManager.getInstance().screenId, currFloor.floorId - i);
            if (f == null) break;
            mEnemySpawnPositions.Add(new EnemySpawnPosition(!f.isRight ? ScreenManager.getInstance().screenWidth * 0.5f + spawnScreenDeltaPositionX : -(ScreenManager.getInstance().screenWidth * 0.5f + spawnScreenDeltaPositionX), f.isRight, f));
        }

        // With no neighbouring floors, both screen edges on the player's floor are used instead.
        if (mEnemySpawnPositions.Count == 0)
        {
            addSpawnPositionLeft();
            addSpawnPositionRight();
        }

        foreach (EnemySpawnPosition esp in mEnemySpawnPositions)
        {
            esp.isFirstSquad = true;
        }

        LevelData04.WaveData waveData = LevelManager.getInstance().currentLevelData.waveData;

        // In boss mode, the boss data's wave settings replace the level's, and the boss itself
        // spawns only while bossCreate is set.
        if (mBossSpawnState.bossMode) //Обработка боссов
        {
            BossSettings.BossData currentBossData = bossSettings.getCurrentBossData();
            waveData = currentBossData.enemyWaveData;

            if (mBossSpawnState.bossCreate)
            {
                mBossSpawnState.bossCreate = false;

                EnemySpawnPosition esp = mEnemySpawnPositions[Random.Range(0, mEnemySpawnPositions.Count)];

                GameObject go = Instantiate(currentBossData.bossPrefab, transform);
                go.transform.position = new Vector3(esp.positionX, esp.positionY, 0);

                EnemyBase enemyBase = go.GetComponent<EnemyBase>();
                enemyBase.init(esp.floor, mEnemyVelocity, currentBossData.bossSkinPrefabs[Random.Range(0, currentBossData.bossSkinPrefabs.Count)]);

                // Shifting the point keeps regular enemies spawned there from overlapping the
                // boss.
                esp.positionX += deltaRespown * esp.dir;
                addGradient(go);
            }
        }
        //Обработка обычного респауна врагов

        EnemyPrefabSettings epsi = MrSTASettingManager.getInstance().enemyPrefabSettings;

        int squadAmount = 0;

        squadAmount = waveData.squadCountInWave.value;

        // Outside boss mode, every remaining wave is folded into this spawn. Example: entering
        // with mWaveCount 3 leaves 2 after the decrement above; the loop adds two more wave sizes
        // and ends at 0, so no follow-up coroutine starts.
        if (!mBossSpawnState.bossMode)
        {
            while (mWaveCount > 0)
            {
                mWaveCount--;

                squadAmount += waveData.squadCountInWave.value;
            }
        }

        // At least one squad is spawned, and below, at least one enemy per squad.
        if (squadAmount <= 0) squadAmount = 1;

        LevelData04 currentLevelData = LevelManager.getInstance().currentLevelData;
        while (squadAmount > 0)
        {
            squadAmount--;

            // Each squad picks a random point, and several squads may share one.
            EnemySpawnPosition esp = mEnemySpawnPositions[Random.Range(0, mEnemySpawnPositions.Count)];

            int enemyInSquad = waveData.enemyCountInSquad.value;
            if (enemyInSquad <= 0) enemyInSquad = 1;

            if (esp.isFirstSquad)
            {
                esp.isFirstSquad = false;
            }
            else
            {
                // A later squad at a point starts one deltaWaveRespown gap beyond where the
                // previous squad's enemies left positionX.
                esp.positionX += deltaWaveRespown.value * esp.dir;
            }

            while (enemyInSquad > 0)
            {
                enemyInSquad--;

                // The level data chooses each enemy's type; the settings supply its prefab and a
                // random skin.
                EnemyPrefabSettings.EnemyPrefabData epd = epsi.getEnemyPrefabData(currentLevelData.getEnemyType());

                GameObject go = Instantiate(epd.prefab, transform);
                go.transform.position = new Vector3(esp.positionX, esp.positionY, 0);

                EnemyBase enemyBase = go.GetComponent<EnemyBase>();
                enemyBase.init(esp.floor, mEnemyVelocity, epd.getRandomSkin());

                esp.positionX += deltaRespown * esp.dir;
                addGradient(go);
            }
        }

        // Only boss mode reaches here with waves left; the next wave follows after waveDelay
        // seconds.
        if (mWaveCount > 0)
        {
            StartCoroutine(spawnNextWaveCoroutine(waveData.waveDelay.value));
        }
    }

    private IEnumerator spawnNextWaveCoroutine(float aTime)
    {
        yield return new WaitForSeconds(aTime);
        spawnWave();
    }

    /// <summary>
    /// Adds the optional dark sprite as a child at the enemy's origin and gives it the gradient
    /// anchor and the enemy.
    /// </summary>
    private void addGradient(GameObject aGameObject)
    {
        if (gradientData.darkSpritePrefab != null)
        {
            GameObject go = GameObject.Instantiate(gradientData.darkSpritePrefab, aGameObject.transform);

            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            go.GetComponent<DarkSprite>().init(gradientData.gradientPosition, aGameObject);
        }
    }

    /// <summary>
    /// Revival destroys the enemies, so a wave is queued, and in boss mode the boss is requested
    /// again. The wave spawns at once only if none was pending; otherwise the scheduled chain picks
    /// it up.
    /// </summary>
    private void playerRevivedCallback()
    {
        if (mBossSpawnState.bossMode)
        {
            mBossSpawnState.bossCreate = true;
        }
        mWaveCount++;

        if (mWaveCount == 1)
        {
            spawnWave();
        }
    }

    private void playerReadyToAttackCallback()
    {
        LevelData04 currentLevelData = LevelManager.getInstance().currentLevelData;

        // At least one wave. Boss mode uses a large count, which enemyDieCallback resets to 0 when
        // the boss dies.
        mWaveCount = currentLevelData.waveData.waveCount.value;
        if (mWaveCount <= 0) mWaveCount = 1;
        if (mBossSpawnState.bossMode) mWaveCount = 9999;

        mEnemyVelocity = currentLevelData.enemyVelocity.value;

        spawnWave();
    }

    /// <summary>
    /// Acts only when no waves remain. Below the top floor it clears the floor. On the top floor it
    /// completes the level if there is no boss or boss mode has already run; otherwise it enters
    /// boss mode with a boss pending and clears the floor.
    /// </summary>
    private void allEnemyDieCallback(int aScreenId)
    {
        if (mWaveCount <= 0)
        {
            Floor currFloor = MrPlayer.getInstance().activeFloor;
            if (currFloor.floorId >= LevelManager.getInstance().currentLevelData.floorCount.staticValue)
            {
                BossSettings.BossData bd = bossSettings.getCurrentBossData();
                if (bd == null || bd.bossPrefab == null || mBossSpawnState.bossMode)
                {
                    LevelManager.getInstance().levelCompleted();
                }
                else
                {
                    mBossSpawnState.bossMode = true;
                    mBossSpawnState.bossCreate = true;
                    FloorsManager.getInstance().floorCleared(currFloor);
                }
            }
            else
            {
                FloorsManager.getInstance().floorCleared(currFloor);
            }
        }
    }

    /// <summary>
    /// Killing the boss stops the boss wave chain, so the next all-dead event completes the level.
    /// </summary>
    private void enemyDieCallback(EnemyBase aEnemy)
    {
        if (mBossSpawnState.bossMode && aEnemy.enemyType == EnemyBase.EnemyType.BOSS)
        {
            mWaveCount = 0;
        }
    }
}
