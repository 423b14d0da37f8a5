/*
 * Sprite-based stairs renderer for one floor. init mirrors the stairs to face left or right,
 * spawns random decorations, computes sorting orders from the floor id, and tints stairs and decor
 * by brightness. While the player walks to the next floor, walkToNextFloorCallback fills
 * mBrightnessUpdateData, and Update recolours every stair and decor each frame until
 * walkToNextFloorOverCallback turns it off. The listeners are added in Start and removed in
 * OnDestroy, and floorBrightnessSetting and mFloor come from StairsRendererBase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StairsSprite : StairsRendererBase
{
    /// <summary>
    /// A pool of prefabs from which one is picked at random when chanceToAdd.value comes out true.
    /// </summary>
    [System.Serializable]
    public class DecorData
    {
        public List<GameObject> decorPrefabs;
        public MKChanceValue chanceToAdd;
    }

    /// <summary>
    /// One prefab, instantiated count.value times.
    /// </summary>
    [System.Serializable]
    public class DecorDataGrass
    {
        public GameObject decorPrefab;
        public MKRangeIntValue count;
    }

    /// <summary>
    /// Each floor gets a band of 100 sorting orders that moves down as floorId rises. Stairs sit 50
    /// below the band start, background decor 25 below that and foreground 25 above; for floorId 2,
    /// stairs start at -250, background at -275 and foreground at -225.
    /// </summary>
    private const int SORTING_ORDER_BUFFER = 100;
    private const int SORTING_ORDER_BUFFER_STAIRS = 50;
    private const int SORTING_ORDER_BUFFER_BACKGROUND = -25;
    private const int SORTING_ORDER_BUFFER_FOREGROUND = 25;

    public List<SpriteRenderer> stairs;
    public DecorData decorUpData;
    public DecorData decorDownData;
    public DecorData decorHangData;
    public DecorDataGrass decorGrassData;

    /// <summary>
    /// Renderers of the spawned decor, tinted together with the stairs.
    /// </summary>
    private List<SpriteRenderer> mDecors;
    private FloorBrightnessSetting.BrightnessUpdateData mBrightnessUpdateData;

    private void Start()
    {
        MrPlayerStateManager.getInstance().addWalkToNextFloorListener(walkToNextFloorCallback);
        MrPlayerStateManager.getInstance().addWalkToNextFloorOverListener(walkToNextFloorOverCallback);
    }

    private void OnDestroy()
    {
        MrPlayerStateManager.getInstance().removeWalkToNextFloorListener(walkToNextFloorCallback);
        MrPlayerStateManager.getInstance().removeWalkToNextFloorOverListener(walkToNextFloorOverCallback);
    }

    private void Update()
    {
        // Recolours only while a walk to the next floor is in progress, using the interpolated
        // brightness over a white base.
        if (mBrightnessUpdateData.isUpdate)
        {
            var color = mBrightnessUpdateData.getColor(mBrightnessUpdateData.getBrightnessNow(), Color.white);

            foreach (var stair in stairs)
            {
                stair.color = color;
            }

            foreach (var decor in mDecors)
            {
                decor.color = color;
            }
        }
    }

    public override void init(Floor aFloor, int aStepsCount, float aFirstStepPos, bool aIsRight)
    {
        base.init(aFloor, aStepsCount, aFirstStepPos, aIsRight);

        // A negative x scale mirrors the stairs for left-facing floors, and the offset's sign
        // flips with it.
        transform.localScale = new Vector3(aIsRight ? 1 : -1, 1, 1);
        transform.localPosition = new Vector3(aIsRight ? -aFirstStepPos : aFirstStepPos, 0, 0);

        // Decor is spawned before tinting so the loop below colours it as well.
        addDecors(aFloor);

        mBrightnessUpdateData = new FloorBrightnessSetting.BrightnessUpdateData();
        // The brightness offset is current floor minus this floor, the same offset
        // walkToNextFloorCallback uses, with the current floor taken as 0 at init.
        var color = mBrightnessUpdateData.getColor(floorBrightnessSetting.GetBrightnessData(-aFloor.floorId), Color.white);

        for (int i = 0; i < stairs.Count; i++)
        {
            stairs[i].gameObject.SetActive(true);
            // Each step adds its index to the base, so later steps draw above earlier ones; on
            // floor 1, step 3 gets -100 - 50 + 3 = -147.
            stairs[i].sortingOrder = -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + i;
            stairs[i].color = color;
        }

        foreach (var decor in mDecors)
        {
            decor.color = color;
        }

        // Keeps indexes 0 to aStepsCount active and hides the rest; if aStepsCount + 1 is at least
        // stairs.Count, all stay active.
        for (int i = (aStepsCount + 1); i < stairs.Count; i++)
        {
            stairs[i].gameObject.SetActive(false);
        }
    }

    private void addDecors(Floor aFloor)
    {
        mDecors = new List<SpriteRenderer>();

        // Up decor can appear on any floor, but down and hang decor below also require floorId >
        // 0, so floor 0 never gets them.
        if (decorUpData.chanceToAdd.value)
        {
            if (decorUpData.decorPrefabs.Count > 0)
            {
                GameObject decor = Instantiate(decorUpData.decorPrefabs[UnityEngine.Random.Range(0, decorUpData.decorPrefabs.Count)], transform);
                DecorBackgroundBase decorBackgroundBase = decor.GetComponent<DecorBackgroundBase>();
                if (decorBackgroundBase != null)
                {
                    decorBackgroundBase.init(aFloor, false,
                        -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + SORTING_ORDER_BUFFER_BACKGROUND,
                        -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + SORTING_ORDER_BUFFER_FOREGROUND);
                    if (decorBackgroundBase.spriteRenderer != null)
                    {
                        mDecors.Add(decorBackgroundBase.spriteRenderer);
                    }
                }
            }
        }

        if (decorDownData.chanceToAdd.value)
        {
            if (decorDownData.decorPrefabs.Count > 0 && aFloor.floorId > 0)
            {
                GameObject decor = Instantiate(decorDownData.decorPrefabs[UnityEngine.Random.Range(0, decorDownData.decorPrefabs.Count)], transform);
                DecorBackgroundBase decorBackgroundBase = decor.GetComponent<DecorBackgroundBase>();
                if (decorBackgroundBase != null)
                {
                    // Down decor is the only kind initialised with the flag set to true.
                    decorBackgroundBase.init(aFloor, true,
                        -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + SORTING_ORDER_BUFFER_BACKGROUND,
                        -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + SORTING_ORDER_BUFFER_FOREGROUND);
                    if (decorBackgroundBase.spriteRenderer != null)
                    {
                        mDecors.Add(decorBackgroundBase.spriteRenderer);
                    }
                }
            }
        }

        if (decorHangData.chanceToAdd.value)
        {
            if (decorHangData.decorPrefabs.Count > 0 && aFloor.floorId > 0)
            {
                GameObject decor = Instantiate(decorHangData.decorPrefabs[UnityEngine.Random.Range(0, decorHangData.decorPrefabs.Count)], transform);
                DecorBackgroundBase decorBackgroundBase = decor.GetComponent<DecorBackgroundBase>();
                if (decorBackgroundBase != null)
                {
                    decorBackgroundBase.init(aFloor, false,
                        -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + SORTING_ORDER_BUFFER_BACKGROUND,
                        -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + SORTING_ORDER_BUFFER_FOREGROUND - 1);
                    if (decorBackgroundBase.spriteRenderer != null)
                    {
                        mDecors.Add(decorBackgroundBase.spriteRenderer);
                    }
                }
            }
        }

        if (decorGrassData.decorPrefab != null)
        {
            // count.value is sampled once; zero or a negative value spawns nothing.
            int count = decorGrassData.count.value;

            while (count > 0)
            {
                count--;

                // Grass decor is spawned regardless of any chance roll, whenever a prefab is set.
                GameObject decor = Instantiate(decorGrassData.decorPrefab, transform);
                DecorBackgroundBase decorBackgroundBase = decor.GetComponent<DecorBackgroundBase>();
                if (decorBackgroundBase != null)
                {
                    decorBackgroundBase.init(aFloor, false,
                        -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + SORTING_ORDER_BUFFER_BACKGROUND,
                        -SORTING_ORDER_BUFFER * aFloor.floorId - SORTING_ORDER_BUFFER_STAIRS + SORTING_ORDER_BUFFER_FOREGROUND);
                    if (decorBackgroundBase.spriteRenderer != null)
                    {
                        mDecors.Add(decorBackgroundBase.spriteRenderer);
                    }
                }
            }
        }
    }

    private void walkToNextFloorCallback(Floor aFloorNow)
    {
        // The player's y range runs from the current y up by aFloorNow.height. Brightness moves
        // from offset d to d + 1, where d = aFloorNow.floorId - mFloor.floorId; for this floor 3
        // and the player on floor 1, that is from -2 to -1.
        mBrightnessUpdateData.isUpdate = true;
        mBrightnessUpdateData.playerPosBegin = MrPlayer.getInstance().transform.position.y;
        mBrightnessUpdateData.playerPosEnd = mBrightnessUpdateData.playerPosBegin + aFloorNow.height;
        mBrightnessUpdateData.brightnessStart = floorBrightnessSetting.GetBrightnessData(aFloorNow.floorId - mFloor.floorId);
        mBrightnessUpdateData.brightnessNext = floorBrightnessSetting.GetBrightnessData(aFloorNow.floorId - mFloor.floorId + 1);
    }

    private void walkToNextFloorOverCallback()
    {
        // Stops per-frame recolouring, so the last colour set stays.
        mBrightnessUpdateData.isUpdate = false;
    }
}
