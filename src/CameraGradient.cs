/*
 * Keeps a gradient sprite's sorting order in step with the floor the player walks to. The floor id
 * is captured when a walk to the next floor starts, but the order is applied only when that walk
 * ends.
 */
using UnityEngine;

public class CameraGradient : MonoBehaviour
{
    public int deltaFloorId;

    public SpriteRenderer spriteRenderer;

    private int mFloorId;

    private void Start()
    {
        MrPlayerStateManager.getInstance().addWalkToNextFloorListener(walkToNextFloorCallback);
        MrPlayerStateManager.getInstance().addWalkToNextFloorOverListener(walkToNextFloorOverCallback);

        // Starts at -1, and Start applies it at once, so the first order is based on floor -1 plus
        // deltaFloorId.
        mFloorId = -1;

        walkToNextFloorOverCallback();
    }

    private void OnDestroy()
    {
        MrPlayerStateManager.getInstance().removeWalkToNextFloorListener(walkToNextFloorCallback);
        MrPlayerStateManager.getInstance().removeWalkToNextFloorOverListener(walkToNextFloorOverCallback);
    }

    private void Update()
    {
    }

    private void walkToNextFloorCallback(Floor aFloorNow)
    {
        mFloorId = aFloorNow.floorId;
    }

    private void walkToNextFloorOverCallback()
    {
        // Higher floors get more negative orders, spaced by the stairs sorting buffer; with floor
        // 2, delta 1 and a buffer of 100, the order is -300.
        spriteRenderer.sortingOrder = -(mFloorId + deltaFloorId) * StairsRendererSpritePos.SORTING_ORDER_BUFFER;
    }
}
