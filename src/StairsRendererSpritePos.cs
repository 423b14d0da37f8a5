/*
 * Draws a floor's stairs with one prebuilt sprite holding stepCountMax steps and adds random decor
 * prefabs around it. init mirrors the renderer for the climb side and places it at the first step.
 * It shifts the sprite by the number of missing steps, then calls updateRandomDecors, which Floor
 * also calls directly to re-roll decor. Sorting orders are spaced SORTING_ORDER_BUFFER apart per
 * floor id, so higher floors draw behind lower ones, with stairs, background and foreground at
 * fixed offsets inside each band.
 */
using System.Collections.Generic;
using UnityEngine;

public class StairsRendererSpritePos : StairsRendererBase
{
    [System.Serializable]
    public class DecorData
    {
        public List<DecorOption> decorOptions;
        public MKChanceValue chanceToAdd;

        /// <summary>
        /// On floor 0 only options flagged canSpawnInFirstFloor are eligible. It returns null when
        /// none qualify, or when the list is empty on other floors.
        /// </summary>
        public DecorOption getRandomDecorOption(Floor aFloor)
        {
            if (aFloor.floorId == 0)
            {
                List<int> decorOptionWithoutHelpersId = new List<int>();
                for (int i = 0; i < decorOptions.Count; ++i)
                {
                    if (decorOptions[i].canSpawnInFirstFloor)
                    {
                        decorOptionWithoutHelpersId.Add(i);
                    }
                }

                if (decorOptionWithoutHelpersId.Count > 0)
                {
                    return decorOptions[decorOptionWithoutHelpersId[Random.Range(0, decorOptionWithoutHelpersId.Count)]];
                }
            }
            else if (decorOptions.Count > 0)
            {
                return decorOptions[Random.Range(0, decorOptions.Count)];
            }

            return null;
        }
    }

    [System.Serializable]
    public class DecorDataGrass
    {
        public GameObject decorPrefab;
        public MKRangeIntValue count;
    }

    //--------------------------------------- const ---------------------------------------//

    public const int SORTING_ORDER_BUFFER = 100;

    /// <summary>
    /// Offsets inside a floor's band, e.g. floor 2 puts stairs at -250, between background decor at
    /// -270 and foreground decor at -230.
    /// </summary>
    private const int SORTING_ORDER_BUFFER_STAIRS = -50;
    private const int SORTING_ORDER_BUFFER_BACKGROUND = -70;
    private const int SORTING_ORDER_BUFFER_FOREGROUND = -30;
    private const int SORTING_ORDER_GRADIENT = -10;

    //--------------------------------------- params ---------------------------------------//

    public SpriteRenderer stairs;
    /// <summary>
    /// Number of steps drawn in the stairs sprite. Floor uses it as its upper step count, and init
    /// offsets the sprite for the steps a floor lacks.
    /// </summary>
    public int stepCountMax;
    public DecorData decorData;
    public DecorDataGrass decorGrassData;

    //--------------------------------------- callbacks ---------------------------------------//

    private void walkToNextFloorCallback(Floor aFloorNow)
    {
    }

    private void walkToNextFloorOverCallback()
    {
    }

    //--------------------------------------- own methods ---------------------------------------//

    public override void init(Floor aFloor, int aStepsCount, float aFirstStepPos, bool aIsRight)
    {
        base.init(aFloor, aStepsCount, aFirstStepPos, aIsRight);

        // A negative x scale mirrors left-facing floors. The position undoes Floor's negated
        // start, e.g. start 2 gives local x 2 facing right and -2 facing left.
        transform.localScale = new Vector3((aIsRight ? 1 : -1), 1f, 1f);
        transform.localPosition = new Vector3((aIsRight ? -aFirstStepPos : aFirstStepPos), 0f, 0f);

        updateRandomDecors(aFloor);

        // The sprite moves back one stepWidth and down one stepHeight per missing step, e.g. max
        // 10, 7 steps, width 0.5 and height 0.3 give (-1.5, -0.9). With Floor's start of 4 -
        // stepWidth*count, the sprite's origin stays at 4 - stepWidth*stepCountMax for any count.
        int stepsOverCount = stepCountMax - aStepsCount;
        stairs.transform.localPosition = new Vector3(-stepsOverCount * aFloor.stairsStepSetting.stepWidth, -aFloor.stairsStepSetting.stepHeight * stepsOverCount, 0f);
    }

    public void updateRandomDecors(Floor aFloor)
    {
        // A null argument keeps the floor stored by init; when neither exists, nothing is rebuilt.
        if (aFloor != null)
        {
            mFloor = aFloor;
        }

        if (mFloor == null)
        {
            return;
        }

        // Every child except the stairs sprite is earlier decor and is destroyed before new decor
        // is added.
        List<GameObject> spawnedObjects = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;

            if (child.GetInstanceID() == stairs.gameObject.GetInstanceID())
            {
                continue;
            }

            spawnedObjects.Add(child);
        }

        for (int i = 0; i < spawnedObjects.Count; i++)
        {
            MKExtensions.destroySafe(spawnedObjects[i]);
        }

        addDecors(mFloor);

        stairs.sortingOrder = -SORTING_ORDER_BUFFER * mFloor.floorId + StairsRendererSpritePos.SORTING_ORDER_BUFFER_STAIRS;
    }

    //--------------------------------------- privates ---------------------------------------//

    private void addDecors(Floor aFloor)
    {
        // An option spawns all of its prefabs. Each DecorBackground02 receives the rects collected
        // so far, and when init02 succeeds its border rects are appended for later prefabs.
        // Rejected instances are deactivated rather than destroyed.
        if (decorData.chanceToAdd.value)
        {
            DecorOption randomDecorOption = decorData.getRandomDecorOption(aFloor);

            if (randomDecorOption != null)
            {
                List<Rect> decorPlaces = new List<Rect>();

                foreach (GameObject decorPrefab in randomDecorOption.decorPrefabs)
                {
                    GameObject decorGo = Instantiate(decorPrefab, transform);
                    DecorBackground02 decorBackground02 = decorGo.GetComponent<DecorBackground02>();

                    if (decorBackground02 != null)
                    {
                        if (decorBackground02.init02(aFloor, -StairsRendererSpritePos.SORTING_ORDER_BUFFER * aFloor.floorId + StairsRendererSpritePos.SORTING_ORDER_BUFFER_FOREGROUND, decorPlaces))
                        {
                            List<Rect> returnList = decorBackground02.getBorderRects();

                            foreach (Rect returnRect in returnList)
                            {
                                decorPlaces.Add(returnRect);
                            }
                        }
                        else
                        {
                            decorBackground02.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        // Each grass instance gets this floor band's background and foreground sorting orders.
        if (decorGrassData.decorPrefab != null)
        {
            int spawnCount = decorGrassData.count.value;

            while (spawnCount > 0)
            {
                spawnCount--;

                GameObject decorGo = Instantiate(decorGrassData.decorPrefab, transform);
                DecorBackgroundBase decorBackground = decorGo.GetComponent<DecorBackgroundBase>();

                if (decorBackground != null)
                {
                    decorBackground.init(aFloor, false, -StairsRendererSpritePos.SORTING_ORDER_BUFFER * aFloor.floorId + SORTING_ORDER_BUFFER_BACKGROUND, -StairsRendererSpritePos.SORTING_ORDER_BUFFER * aFloor.floorId + SORTING_ORDER_BUFFER_FOREGROUND);
                }
            }
        }
    }

    //--------------------------------------- MonoBehaviour ---------------------------------------//

    private void Start()
    {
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
