/*
 * Moves a main gradient up the floor stack as the player climbs, driven by walk-to-next-floor
 * events from MrPlayerStateManager. When a walk starts, the code needs three consecutive floors,
 * counting up from the player's current one. It records the player's start and finish heights and
 * the gradient's start and finish heights. If the second floor above is active, it spawns a
 * GradientFloor copy masked by that floor's stairs sprite. If that floor is inactive, it fades the
 * main gradient's own material instead. Update maps the player's progress to a factor t each
 * frame, and the walk-over event snaps to the final state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary> Класс градиента. </summary>
public class Gradient : MonoBehaviour {
    /// <summary> Основной спрайт градиента. </summary>
    [System.Serializable]
    public class MainGradient {
        /// <summary>
        /// main is the transform that Update moves; sprite supplies the sorting order and the spawn
        /// position for floor copies; gradientFloor is faded in alpha mode.
        /// </summary>
        public Transform main;
        public SpriteRenderer sprite;
        public GradientFloor gradientFloor;
    }

    /// <summary> Данные обновления градиента. </summary>
    private class GradientUpdateData {
        /// <summary>
        /// isUpdate gates Update. updateAlpha selects fading the main gradient instead of moving
        /// it.
        /// </summary>
        public bool isUpdate;
        public bool updateAlpha;
        public float posYMainStart;
        public float posYMainFinish;
        public float posYPlayerStart;
        public float posYPlayerFinish;
    }

    /// <summary> Основной градиент. </summary>
    public MainGradient mainGradient;
    /// <summary> Префаб спрайта градиента, который переносится на этаж. </summary>
    public GameObject floorGradientPrefab;

    /// <summary> Данные обновления градиента. </summary>
    private GradientUpdateData mGradientUpdateData;
    /// <summary> Активный градиент. </summary>
    private GradientFloor mGradientFloorActive;

	/////

	void Start () {
        mGradientFloorActive = null;

        mGradientUpdateData = new GradientUpdateData();
        mGradientUpdateData.isUpdate = false;
        mGradientUpdateData.updateAlpha = false;

        StartCoroutine(initCoroutine());

        MrPlayerStateManager.getInstance().addWalkToNextFloorListener(walkToNextFloorCallback);
        MrPlayerStateManager.getInstance().addWalkToNextFloorOverListener(walkToNextFloorOverCallback);
    }

    private void OnDestroy () {
        MrPlayerStateManager.getInstance().removeWalkToNextFloorListener(walkToNextFloorCallback);
        MrPlayerStateManager.getInstance().removeWalkToNextFloorOverListener(walkToNextFloorOverCallback);
    }
    
	void Update () {
        if (mGradientUpdateData.isUpdate) {
            // Progress of the player between the two floors. With a start of 2, a finish of 6 and
            // the player at 3, t = 0.25. Mathf.Lerp and Color.Lerp both clamp t to 0..1.
            float t = (MrPlayer.getInstance().transform.position.y - mGradientUpdateData.posYPlayerStart) /
                (mGradientUpdateData.posYPlayerFinish - mGradientUpdateData.posYPlayerStart);

            if (mGradientUpdateData.updateAlpha) {
                mainGradient.gradientFloor.setAlpha(t);
            } else {
                if (mGradientFloorActive != null) {
                    mGradientFloorActive.setAlpha(t);
                }
                
                // x and z are forced to 0, so only height is taken from the floors.
                mainGradient.main.transform.position = new Vector3(0, 
                    Mathf.Lerp(mGradientUpdateData.posYMainStart, mGradientUpdateData.posYMainFinish, t), 
                    0);
            }
        }
    }

    private IEnumerator initCoroutine() {
        // Waiting one frame lets other objects' Start methods, such as FloorSpawner's floor
        // building, run before floor 1 is read.
        yield return null;
        mainGradient.main.transform.position = FloorsManager.getInstance().getFloor(0, 1).transform.position;
    }

    //// Колбэки. ////

    /// <summary> Колбэк "Перешли на следующий этаж". </summary>
    private void walkToNextFloorCallback(Floor aFloorNow) {
        // If any of the three floors is missing, the method returns and no state changes,
        // including the previous floor copy.
        if (aFloorNow == null) {
            return;
        }

        Floor floor01 = FloorsManager.getInstance().getNextFloor(aFloorNow);
        if (floor01 == null) {
            return;
        }

        Floor floor02 = FloorsManager.getInstance().getNextFloor(floor01);
        if (floor02 == null) {
            return;
        }

        mGradientUpdateData.isUpdate = true;
        mGradientUpdateData.posYMainStart = floor01.transform.position.y;
        mGradientUpdateData.posYMainFinish = floor02.transform.position.y;
        mGradientUpdateData.posYPlayerStart = aFloorNow.transform.position.y;
        mGradientUpdateData.posYPlayerFinish = floor01.transform.position.y;

        // The main gradient sorts one buffer step behind the floor copy spawned below.
        mainGradient.sprite.sortingOrder = -(aFloorNow.floorId + 3) * StairsRendererSpritePos.SORTING_ORDER_BUFFER;

        if (mGradientFloorActive != null) {
            // GradientFloor creates its own material in Awake. Destroying the GameObject does not
            // release that material, so it is destroyed explicitly.
            Destroy(mGradientFloorActive.spriteRenderer.sharedMaterial);
            Destroy(mGradientFloorActive.gameObject);
        }
        mGradientFloorActive = null;
        mGradientUpdateData.updateAlpha = false;

        // An inactive floor is the top one hidden by the background. In that case there is no
        // stairs sprite to mask against, so the main gradient fades in place.
        if (floor02.gameObject.activeSelf) {
            GameObject g = Instantiate(floorGradientPrefab, mainGradient.sprite.transform.position, Quaternion.identity, this.transform);
            mGradientFloorActive = g.GetComponent<GradientFloor>();
            mGradientFloorActive.spriteRenderer.sortingOrder = -(aFloorNow.floorId + 2) * StairsRendererSpritePos.SORTING_ORDER_BUFFER;
            mGradientFloorActive.setColors();

            // The cast requires floor02's stairsRenderer to be a StairsRendererSpritePos; any
            // other type throws.
            SpriteRenderer sr = ((StairsRendererSpritePos)floor02.stairsRenderer).stairs;
            GameObject go = sr.gameObject;
            SpriteMask sm = go.GetComponent<SpriteMask>();
            // The mask is added once and reused when this floor is handled again.
            if (sm == null) {
                sm = go.AddComponent<SpriteMask>();
            }
            sm.sprite = sr.sprite;
            sm.backSortingLayerID = mGradientFloorActive.spriteRenderer.sortingLayerID;
            sm.frontSortingLayerID = mGradientFloorActive.spriteRenderer.sortingLayerID;
            sm.backSortingOrder = -(aFloorNow.floorId + 2) * StairsRendererSpritePos.SORTING_ORDER_BUFFER;
            // The custom range confines the mask to the one sorting step where the floor copy
            // sits.
            sm.frontSortingOrder = -(aFloorNow.floorId + 2) * StairsRendererSpritePos.SORTING_ORDER_BUFFER + 1;
            sm.isCustomRangeActive = true;
        } else {
            mainGradient.gradientFloor.setColors();
            mGradientUpdateData.updateAlpha = true;
        }
    }

    /// <summary> Колбэк "Переход на следующий этаж завершён". </summary>
    private void walkToNextFloorOverCallback() {
        if (mGradientUpdateData.isUpdate) {
            mGradientUpdateData.isUpdate = false;
            if (mGradientUpdateData.updateAlpha) {
                // After an alpha fade, the main gradient is parked at y 9999, above the stack.
                mainGradient.main.transform.position = new Vector3(0, 9999, 0);
            } else {
                // Snaps to the exact finish, since the last Update may have stopped short of t =
                // 1.
                mainGradient.main.transform.position = new Vector3(0, mGradientUpdateData.posYMainFinish, 0);
            }
            
            if (mGradientFloorActive != null) {
                mGradientFloorActive.setInvisible();
            }
        }

    }
}
