/*
 * Draws a floor's stairs as a mesh built by StairsTexture and fades its brightness while the
 * player climbs. init rebuilds the mesh, mirrors it for the climb side and tints all vertices from
 * floorBrightnessSetting by floor id. It also spawns decor sprites, tints them the same way and
 * collects them. The MrPlayerStateManager walk events start and stop a transition held in
 * mBrightnessUpdateData, and while it runs Update repaints the mesh and decor every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class StairsRendererTexture : StairsRendererBase
{
    [System.Serializable]
    public class DecorObjectsData
    {
        public List<GameObject> decorObjectPrefabs;
        public MKChanceValue decorChance;
    }

    [System.Serializable]
    public class DecorGrassData
    {
        public GameObject decorGrassPrefab;
        public MKRangeIntValue count;
    }

    //--------------------------------------- const ---------------------------------------//

    private const int SORTING_ORDER_BUFFER = 100;

    //--------------------------------------- params ---------------------------------------//

    public StairsTexture stairsTexture;

    public DecorObjectsData decorObjectsData;
    public DecorGrassData decorGrassData;

    /// <summary>
    /// Transition state written by the walk callbacks and read each frame by Update; init replaces
    /// it.
    /// </summary>
    private FloorBrightnessSetting.BrightnessUpdateData mBrightnessUpdateData;
    /// <summary>
    /// Decor sprites that are recolored together with the mesh during a transition.
    /// </summary>
    private List<SpriteRenderer> mDecorSprites;

    //--------------------------------------- callbacks ---------------------------------------//

    private void walkToNextFloorCallback(Floor aFloorNow)
    {
        // The transition spans the player's climb over the current floor's height. It runs from
        // the brightness for the player's floor offset relative to this floor to the next offset,
        // e.g. player on floor 3 and this floor 5 give -2 then -1.
        mBrightnessUpdateData.isUpdate = true;
        mBrightnessUpdateData.playerPosBegin = MrPlayer.getInstance().transform.position.y;
        mBrightnessUpdateData.playerPosEnd = mBrightnessUpdateData.playerPosBegin + aFloorNow.height;

        mBrightnessUpdateData.brightnessStart = floorBrightnessSetting.GetBrightnessData(aFloorNow.floorId - mFloor.floorId);
        mBrightnessUpdateData.brightnessNext = floorBrightnessSetting.GetBrightnessData(aFloorNow.floorId - mFloor.floorId + 1);
    }

    private void walkToNextFloorOverCallback()
    {
        mBrightnessUpdateData.isUpdate = false;
    }

    //--------------------------------------- own methods ---------------------------------------//

    public override void init(Floor aFloor, int aStepsCount, float aFirstStepPos, bool aIsRight)
    {
        MKExtensions.removeAllChild(transform);

        base.init(aFloor, aStepsCount, aFirstStepPos, aIsRight);

        stairsTexture.createStairs(aFloor.stairsStepSetting.stepWidth, aFloor.stairsStepSetting.stepHeight, aStepsCount, aFirstStepPos, stairsTexture.emptyHeight, stairsTexture.emptyWidth, stairsTexture.textureScale);

        // Right-facing floors get x scale -1 here, the opposite sign from StairsRendererSpritePos.
        if (aIsRight)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }

        // The mesh sits at -100 per floor id, with grass at -1 and decor objects at -2 below it,
        // so within a floor the mesh draws in front of its decor.
        stairsTexture.meshRenderer.sortingOrder = -SORTING_ORDER_BUFFER * aFloor.floorId;

        // The initial tint uses offset -floorId, the same offset the walk callback computes when
        // the player is on floor 0.
        Color[] colors = stairsTexture.meshFilter.mesh.colors;

        mBrightnessUpdateData = new FloorBrightnessSetting.BrightnessUpdateData();
        Color c = mBrightnessUpdateData.getColor(floorBrightnessSetting.GetBrightnessData(-aFloor.floorId), Color.white);

        for (int i = 0; i < colors.Length; ++i)
        {
            colors[i] = c;
        }

        // mesh.colors returns a copy, so the edited array has to be assigned back for the tint to
        // appear.
        stairsTexture.meshFilter.mesh.colors = colors;

        mDecorSprites = new List<SpriteRenderer>();

        // A single decor object spawns only above floor 0 and when the chance succeeds; it keeps
        // its prefab position.
        if (aFloor.floorId > 0 && decorObjectsData.decorChance.value)
        {
            c = mBrightnessUpdateData.getColor(floorBrightnessSetting.GetBrightnessData(-aFloor.floorId), Color.white);

            float limit = Camera.main.orthographicSize * ((float)Screen.width / Screen.height);

            GameObject decorGo = Instantiate(decorObjectsData.decorObjectPrefabs[Random.Range(0, decorObjectsData.decorObjectPrefabs.Count)], transform);
            DecorBackgroundBase decorBackground = decorGo.GetComponent<DecorBackgroundBase>();

            decorBackground.spriteRenderer.color = c;
            decorBackground.spriteRenderer.sortingOrder = -SORTING_ORDER_BUFFER * aFloor.floorId - 2;

            mDecorSprites.Add(decorBackground.spriteRenderer);
        }

        int spawnCount = decorGrassData.count.value;

        while (spawnCount > 0)
        {
            spawnCount--;

            c = mBrightnessUpdateData.getColor(floorBrightnessSetting.GetBrightnessData(-aFloor.floorId), Color.white);

            // Half the camera's visible width, orthographic size times aspect, e.g. size 5 on a
            // 16:9 screen gives about 8.9; grass x is drawn between the first step position and
            // this limit.
            float limit = Camera.main.orthographicSize * ((float)Screen.width / Screen.height);

            GameObject decorGo = Instantiate(decorGrassData.decorGrassPrefab, transform);
            DecorBackgroundBase decorBackground = decorGo.GetComponent<DecorBackgroundBase>();

            decorBackground.spriteRenderer.color = c;
            decorBackground.spriteRenderer.sortingOrder = -SORTING_ORDER_BUFFER * aFloor.floorId - 1;

            float startPos = aFirstStepPos;
            decorGo.transform.localPosition = new Vector3(Random.Range(startPos, limit), 0f, 0f);

            mDecorSprites.Add(decorBackground.spriteRenderer);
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
        // Runs only between the two walk events; the mesh vertices and every decor sprite take the
        // color for this frame's getBrightnessNow value.
        if (mBrightnessUpdateData.isUpdate)
        {
            Color c = mBrightnessUpdateData.getColor(mBrightnessUpdateData.getBrightnessNow(), Color.white);

            Color[] colors = stairsTexture.meshFilter.mesh.colors;

            for (int i = 0; i < colors.Length; ++i)
            {
                colors[i] = c;
            }

            stairsTexture.meshFilter.mesh.colors = colors;

            c = mBrightnessUpdateData.getColor(mBrightnessUpdateData.getBrightnessNow(), Color.white);

            foreach (SpriteRenderer decorSpriteRenderer in mDecorSprites)
            {
                decorSpriteRenderer.color = c;
            }
        }
    }
}
