/*
 * Base type of the stairs renderers. Floor calls init after laying out its step markers, and this
 * base only stores that floor in mFloor, which is serialized with the object.
 * StairsRendererSpritePos and StairsRendererTexture override init to draw the stairs.
 */
using UnityEngine;

public class StairsRendererBase : MonoBehaviour
{
    //--------------------------------------- params ---------------------------------------//

    public LevelColorSetting levelColorSetting;
    public FloorBrightnessSetting floorBrightnessSetting;

    //--------------------------------------- ref ---------------------------------------//

    [HideInInspector][SerializeField] protected Floor mFloor;

    //--------------------------------------- own methods ---------------------------------------//

    public virtual void init(Floor aFloor, int aStepsCount, float aFirstStepPos, bool aIsRight)
    {
        mFloor = aFloor;
    }

    //--------------------------------------- MonoBehaviour ---------------------------------------//

    private void Start()
    {
    }

    private void Update()
    {
    }
}
