/*
 * Builds and refills one floor of a staircase. It instantiates a stairs renderer as a child and
 * lays out one pair of empty marker transforms per step. It passes the layout to the renderer's
 * init, then spawns ammo and barrel pickups on the markers. createRandomFloor rebuilds everything,
 * while updateRandomFloor keeps the existing steps and only re-rolls renderer decor and pickups.
 * The layout reads the previous floor from FloorsManager, and pickup chances come from
 * LevelManager's current level data. busySteps is shared by addAmmo and addBarrel so their
 * step-based spawns never take the same step index within one spawn round.
 */
using System.Collections.Generic;
using UnityEngine;

public class Floor : MonoBehaviour
{
    /// <summary>
    /// Geometry of the generated steps in the floor's local units: each step advances stepWidth
    /// along x and rises stepHeight, and stepLength offsets the markers inside a step.
    /// startStepPositionX and maxStepXPosition are only read when the renderer is not a
    /// StairsRendererSpritePos.
    /// </summary>
    [System.Serializable]
    public class StairsStepSetting
    {
        public float stepHeight;
        public float stepWidth;
        public float stepLength;
        public MKRangeIntValue stepCount;
        public MKRangeValue startStepPositionX;
        public float maxStepXPosition;
        public float minStepXDelta;
    }

    /// <summary>
    /// Marker pair for one step: stepUp sits exactly one stepWidth further along and one stepHeight
    /// higher than step01, and pickups are placed at stepUp.
    /// </summary>
    [System.Serializable]
    public class StairsStepData
    {
        public Transform stepUp;
        public Transform step01;

        //--------------------------------------- methods ---------------------------------------//

        public StairsStepData(Transform aStepUp, Transform aStep01)
        {
            stepUp = aStepUp;
            step01 = aStep01;
        }
    }

    [System.Serializable]
    public class AmmoSetting
    {
        public GameObject ammoPrefab;
        public AmmoSpawnSetting ammoSpawnSetting;
    }

    [System.Serializable]
    public class BarrelSetting
    {
        public GameObject barrelPrefab;
    }

    [System.Serializable]
    public class NewGunSetting
    {
        public GameObject newGunIconPrefab;
        public MKRangeValue position;
    }

    //--------------------------------------- params ---------------------------------------//

    public StairsRendererBase stairsRenderer;
    /// <summary>
    /// Candidate stairs renderers for the second createRandomFloor overload; when the list is empty
    /// that overload keeps the current stairsRenderer.
    /// </summary>
    public List<GameObject> stairsPrefabs;
    public AmmoSetting ammoSetting;
    public BarrelSetting barrelSetting;
    public StairsStepSetting stairsStepSetting;
    public NewGunSetting newGunSetting;

    //--------------------------------------- ref ---------------------------------------//

    public List<StairsStepData> stairsSteps;

    //--------------------------------------- not export ---------------------------------------//

    [HideInInspector] public List<int> busySteps;

    //--------------------------------------- auto ---------------------------------------//

    private int mFloorId;
    private int mScreenId;
    private bool mIsRight;

    //--------------------------------------- properties ---------------------------------------//

    public bool isRight { get { return mIsRight; } }
    public int stepsCount { get { return stairsSteps.Count; } }
    public int floorId { get { return mFloorId; } }
    public int screenId { get { return mScreenId; } }
    /// <summary>
    /// Total rise of the floor, e.g. 10 steps of height 0.3 give 3.0; StairsRendererTexture uses it
    /// as the length of the player's climb.
    /// </summary>
    public float height { get { return stairsSteps.Count * stairsStepSetting.stepHeight; } }

    //--------------------------------------- own methods ---------------------------------------//

    public void updateRandomFloor(int aFloorId, int aScreenId, bool aIsRight)
    {
        // Only ids and side change here; the step count and marker positions from the last build
        // stay as they are.
        mFloorId = aFloorId;
        mIsRight = aIsRight;
        mScreenId = aScreenId;

        // Only the sprite-based renderer has decor that can be re-rolled; other renderers keep
        // their content.
        StairsRendererSpritePos stairsRendererSpritePos = stairsRenderer as StairsRendererSpritePos;

        if (stairsRendererSpritePos != null)
        {
            stairsRendererSpritePos.updateRandomDecors(this);
        }

        addObjects();
    }

    /// <summary>
    /// Same rebuild as the other overload, but with a caller-chosen stairs prefab instead of one
    /// picked from stairsPrefabs.
    /// </summary>
    public void createRandomFloor(int aFloorId, int aScreenId, bool aIsRight, GameObject aStairsPrefab, bool aKeepMaxStepsForStairs)
    {
        mFloorId = aFloorId;
        mIsRight = aIsRight;
        mScreenId = aScreenId;

        // stairsRenderer must be non-null here, since its gameObject is read before the new
        // instance replaces it.
        MKExtensions.destroySafe(stairsRenderer.gameObject);

        GameObject stairsTextureGo = Instantiate(aStairsPrefab, transform);
        // A zero local position keeps the renderer in the same local space as the step markers
        // built next.
        stairsTextureGo.transform.localPosition = Vector3.zero;

        stairsRenderer = stairsTextureGo.GetComponent<StairsRendererBase>();

        createRandonFloor02(aKeepMaxStepsForStairs);
    }

    public void createRandomFloor(int aFloorId, int aScreenId, bool aIsRight, bool aKeepMaxStepsForStairs, bool aKeepStairsOrder, bool aIsStairsOrderCycle)
    {
        mFloorId = aFloorId;
        mIsRight = aIsRight;
        mScreenId = aScreenId;

        if (stairsPrefabs.Count > 0)
        {
            MKExtensions.destroySafe(stairsRenderer.gameObject);

            GameObject stairsTextureGo = null;

            if (aKeepStairsOrder)
            {
                // Ordered mode uses one prefab per two floors, e.g. with 3 prefabs floor 5 gives
                // 5/2 = 2, prefab 2. Without cycling, floors from 6 on stay on the last prefab;
                // with cycling, floor 6 wraps back to (6/2) % 3 = 0.
                if (!aIsStairsOrderCycle && mFloorId >= stairsPrefabs.Count * 2)
                {
                    stairsTextureGo = Instantiate(stairsPrefabs[stairsPrefabs.Count - 1], transform);
                }
                else
                {
                    stairsTextureGo = Instantiate(stairsPrefabs[(mFloorId / 2) % stairsPrefabs.Count], transform);
                }
            }
            else
            {
                // The int version of Random.Range excludes the max, so every index from 0 to
                // Count-1 can be picked.
                stairsTextureGo = Instantiate(stairsPrefabs[Random.Range(0, stairsPrefabs.Count)], transform);
            }

            stairsTextureGo.transform.localPosition = Vector3.zero;

            stairsRenderer = stairsTextureGo.GetComponent<StairsRendererBase>();
        }

        createRandonFloor02(aKeepMaxStepsForStairs);
    }

    /// <summary>
    /// Linear search; true means another spawn already reserved this step index in the current
    /// round.
    /// </summary>
    public bool checkStep(int aStepId)
    {
        foreach (int checkStepId in busySteps)
        {
            if (checkStepId == aStepId)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true when the step is taken; otherwise it reserves the index and returns false, so
    /// callers retry on true.
    /// </summary>
    public bool checkStepBusyAndAdd(int aStepId)
    {
        if (checkStep(aStepId))
        {
            return true;
        }

        busySteps.Add(aStepId);

        return false;
    }

    //--------------------------------------- privates ---------------------------------------//

    private void createRandonFloor02(bool aKeepMaxStepsForStairs)
    {
        // A sprite renderer draws a random count from stepCount.min to its stepCountMax inclusive,
        // the +1 covering Random.Range's exclusive int max; other renderers use the setting's
        // value, and a previous floor forces stepCountMax.
        StairsRendererSpritePos stairsRendererSpritePos = stairsRenderer as StairsRendererSpritePos;
        Floor previousFloor = FloorsManager.getInstance().getPreviousFloor(this);

        float stepStartPosX = 0f;
        int stepCount = 0;

        if (stairsRendererSpritePos != null)
        {
            stepCount = Random.Range(stairsStepSetting.stepCount.min, stairsRendererSpritePos.stepCountMax + 1);
        }
        else
        {
            stepCount = stairsStepSetting.stepCount.value;
        }

        // With a sprite renderer the start ends as 4 minus the total run, e.g. stepWidth 0.5 and 8
        // steps give 4 - 4 = 0, so start plus run is 4 in both sprite branches.
        if (stairsRendererSpritePos != null && previousFloor != null)
        {
            stepCount = stairsRendererSpritePos.stepCountMax;
            stepStartPosX = mIsRight ? (previousFloor.stairsSteps[previousFloor.stairsSteps.Count - 1].stepUp).transform.localPosition.x : -(previousFloor.stairsSteps[previousFloor.stairsSteps.Count - 1].stepUp).transform.localPosition.x;
            stepStartPosX += stairsStepSetting.stepWidth * 0.5f;
            stepStartPosX = 4f - stairsStepSetting.stepWidth * stepCount; //hardfix
        }
        else if (stairsRendererSpritePos != null)
        {
            stepStartPosX = 4f - stairsStepSetting.stepWidth * stepCount;
        }
        else
        {
            // The start comes from startStepPositionX. If the run would pass maxStepXPosition, it
            // is re-rolled between startStepPositionX.min and the last start that fits, e.g. max 5
            // and 6 steps of 0.5 give an upper bound of 2.
            stepStartPosX = stairsStepSetting.startStepPositionX.value;

            if (stepStartPosX + (stepCount * stairsStepSetting.stepWidth) > stairsStepSetting.maxStepXPosition)
            {
                stepStartPosX = Random.Range(stairsStepSetting.startStepPositionX.min, stairsStepSetting.maxStepXPosition - (stepCount * stairsStepSetting.stepWidth));
            }
        }

        // Old markers are destroyed before the list is cleared; null entries and already-destroyed
        // transforms are skipped.
        if (stairsSteps == null)
        {
            stairsSteps = new List<StairsStepData>();
        }
        else
        {
            foreach (StairsStepData stairsStep in stairsSteps)
            {
                if (stairsStep != null)
                {
                    if (stairsStep.step01 != null)
                    {
                        MKExtensions.destroySafe(stairsStep.step01.gameObject);
                    }

                    if (stairsStep.stepUp != null)
                    {
                        MKExtensions.destroySafe(stairsStep.stepUp.gameObject);
                    }
                }
            }

            stairsSteps.Clear();
        }

        // moveX mirrors every x coordinate: +1 builds the climb toward +x, -1 toward -x.
        int moveX = mIsRight ? 1 : -1;

        for (int i = 0; i < stepCount; i++)
        {
            GameObject step01 = new GameObject("step01_" + i);
            step01.transform.parent = transform;
            // With start 0, stepWidth 0.5, stepLength 0.4, stepHeight 0.3 and moveX 1, step 2 puts
            // step01 at (0.9, 0.64) and stepUp at (1.4, 0.94); both y values include the 0.04
            // offset.
            step01.transform.localPosition = new Vector3(stepStartPosX * moveX + stairsStepSetting.stepWidth * i * moveX - moveX * (stairsStepSetting.stepWidth - stairsStepSetting.stepLength), stairsStepSetting.stepHeight * i + 0.04f);

            GameObject stepUp = new GameObject("stepUp_" + i);
            stepUp.transform.parent = transform;
            stepUp.transform.localPosition = new Vector3(stepStartPosX * moveX + stairsStepSetting.stepWidth * i * moveX + moveX * stairsStepSetting.stepLength, stairsStepSetting.stepHeight * (i + 1) + 0.04f);

            stairsSteps.Add(new StairsStepData(stepUp.transform, step01.transform));
        }

        // The renderer receives the negated start and the final count. addObjects runs last
        // because pickups are placed at the new stepUp positions.
        stairsRenderer.init(this, stepsCount, -stepStartPosX, mIsRight);
        addObjects();
    }

    private void addObjects()
    {
        // Reservations are reset so indices from an earlier spawn round don't block this one.
        busySteps.Clear();

        // Every child other than the renderer and the step markers counts as a previously spawned
        // pickup. Children are collected first and destroyed in a second loop, so the index loop
        // runs over an unchanged child list.
        List<GameObject> spawnedObjects = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;

            if (child.GetInstanceID() == stairsRenderer.gameObject.GetInstanceID())
            {
                continue;
            }

            bool isContinue = false;
            foreach (StairsStepData stairsStep in stairsSteps)
            {
                if (stairsStep.step01.gameObject.GetInstanceID() == child.GetInstanceID() || stairsStep.stepUp.gameObject.GetInstanceID() == child.GetInstanceID())
                {
                    isContinue = true;
                    break;
                }
            }

            if (isContinue)
            {
                continue;
            }

            spawnedObjects.Add(child);
        }

        for (int i = 0; i < spawnedObjects.Count; i++)
        {
            MKExtensions.destroySafe(spawnedObjects[i]);
        }

        // Ammo needs the level's spawn chance and is never added on floor 0; the barrel only
        // checks its own chance.
        if (LevelManager.getInstance().currentLevelData.ammoData.spawnChance.value && mFloorId > 0)
        {
            addAmmo();
        }

        if (LevelManager.getInstance().currentLevelData.spawnBarrelChanceInFloor.value)
        {
            addBarrel();
        }
    }

    private void addAmmo()
    {
        // Step placement needs more steps than maxStepPos + minStepPos + 2. Otherwise, or when the
        // step chance fails, the pickup goes on the ground beside the first step.
        if (ammoSetting.ammoSpawnSetting.spawnChanceInSteps.value && stairsSteps.Count > ammoSetting.ammoSpawnSetting.maxStepPos + ammoSetting.ammoSpawnSetting.minStepPos + 2)
        {
            // Up to five random tries; each picks an index in [minStepPos, Count-1-maxStepPos) and
            // stops at the first free one, e.g. 12 steps, min 2 and max 3 give indices 2 to 7. If
            // all tries hit reserved steps, no ammo spawns.
            for (int i = 5; i > 0; i--)
            {
                int stepPos = Random.Range(ammoSetting.ammoSpawnSetting.minStepPos, stairsSteps.Count - 1 - ammoSetting.ammoSpawnSetting.maxStepPos);

                if (checkStepBusyAndAdd(stepPos))
                {
                    continue;
                }

                GameObject ammoPickUpGo = Instantiate(ammoSetting.ammoPrefab, Vector3.zero, Quaternion.identity, transform);
                ammoPickUpGo.transform.position = stairsSteps[stepPos].stepUp.position;
                break;
            }
        }
        else
        {
            // This fallback reserves no step. The pickup lands at the floor's world y, with x
            // between the first step and maxPositionX on the side opposite the climb.
            GameObject ammoPickUpGo = Instantiate(ammoSetting.ammoPrefab, Vector3.zero, Quaternion.identity, transform);

            float xPos = 0f;
            if (mIsRight)
            {
                xPos = Random.Range(-ammoSetting.ammoSpawnSetting.maxPositionX, stairsSteps[0].step01.position.x);
            }
            else
            {
                xPos = Random.Range(stairsSteps[0].step01.position.x, ammoSetting.ammoSpawnSetting.maxPositionX);
            }

            ammoPickUpGo.transform.position = new Vector3(xPos, transform.position.y, 0f);
        }
    }

    private void addBarrel()
    {
        // Needs at least 6 steps; indices run from 2 to Count-4 because Random.Range excludes
        // Count-3, e.g. 8 steps give 2 to 4. It makes up to five tries, like addAmmo.
        if (stairsSteps.Count > 5)
        {
            for (int i = 5; i > 0; i--)
            {
                int stepPos = Random.Range(2, stairsSteps.Count - 3);

                if (checkStepBusyAndAdd(stepPos))
                {
                    continue;
                }

                GameObject barrelGo = Instantiate(barrelSetting.barrelPrefab, Vector3.zero, Quaternion.identity, transform);
                barrelGo.transform.position = stairsSteps[stepPos].stepUp.position;
                // After snapping to the step's top marker, the barrel is nudged 0.15 local units
                // in the climb direction.
                barrelGo.transform.localPosition += Vector3.right * (isRight ? 0.15f : -0.15f);
                break;
            }
        }
    }

    //--------------------------------------- callbacks ---------------------------------------//

    private void walkToNextFloorCallback(Floor aFloorNow)
    {
    }

    private void walkToNextFloorOverCallback()
    {
    }

    //--------------------------------------- MonoBehaviour ---------------------------------------//

    private void Start()
    {
        // OnDestroy removes these with newly built delegates, which compare equal to the
        // registered ones because they share the same target and method.
        MrPlayerStateManager.getInstance().addWalkToNextFloorListener(new MrPlayerStateManager.WalkToNextFloorListener(walkToNextFloorCallback));
        MrPlayerStateManager.getInstance().addWalkToNextFloorOverListener(new MrPlayerStateManager.WalkToNextFloorOverListener(walkToNextFloorOverCallback));
    }

    private void OnDestroy()
    {
        MrPlayerStateManager.getInstance().removeWalkToNextFloorListener(new MrPlayerStateManager.WalkToNextFloorListener(walkToNextFloorCallback));
        MrPlayerStateManager.getInstance().removeWalkToNextFloorOverListener(new MrPlayerStateManager.WalkToNextFloorOverListener(walkToNextFloorOverCallback));
    }

    private void Update()
    {
    }
}
