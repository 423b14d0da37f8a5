/*
 * Builds a background staircase by placing stepsCount instances of stairsStepPrefab diagonally and
 * stretching the background sprite to their height. create destroys any earlier steps first, so it
 * can run repeatedly. height and the first and last step positions are valid only after create has
 * placed at least one step.
 */
using System.Collections.Generic;
using UnityEngine;

public class FloorBackground : MonoBehaviour
{
    //--------------------------------------- params ---------------------------------------//

    public SpriteRenderer background;
    public GameObject stairsStepPrefab;
    public MKRangeIntValue stepsCount;
    public MKRangeValue startStepPositionX;
    public float maxXPosition;
    public float stepsLength;
    public float stepsHeight;

    //--------------------------------------- not export ---------------------------------------//

    [HideInInspector] public int stepsCountInt;

    //--------------------------------------- ref ---------------------------------------//

    [HideInInspector][SerializeField] public List<StairsStep> stairsSteps;

    //--------------------------------------- auto ---------------------------------------//

    private float mHeight;

    //--------------------------------------- properties ---------------------------------------//

    public float height { get { return mHeight; } }
    public Vector3 fistStepPosition { get { return stairsSteps[0].step01.position; } }
    public Vector3 lastStepPosition { get { return stairsSteps[stairsSteps.Count - 1].stepUp.position; } }

    //--------------------------------------- own methods ---------------------------------------//

    public void create(int aStepsCount)
    {
        if (stairsSteps == null)
        {
            stairsSteps = new List<StairsStep>();
        }

        foreach (StairsStep stairsStep in stairsSteps)
        {
            if (stairsStep != null)
            {
                MKExtensions.destroySafe(stairsStep.gameObject);
            }
        }

        stairsSteps.Clear();

        // A count of zero or less falls back to the stepsCount setting's value.
        int stepsCountInt = aStepsCount;
        if (stepsCountInt <= 0)
        {
            stepsCountInt = stepsCount.value;
        }

        this.stepsCountInt = stepsCountInt;

        float stepHeight = MKSpriteExtensions.getSpriteSizeUint(stairsStepPrefab.GetComponent<StairsStep>().spriteRenderer).y;
        mHeight = MKSpriteExtensions.getSpriteSizeUint(background).y;

        // The y scale turns the background's native height into the stairs' height, e.g. 10 steps
        // of sprite height 0.5 over a background 2.5 high give scale 2. mHeight still holds the
        // sprite height at this point.
        background.transform.localScale = new Vector3(ScreenManager.getInstance().screenWidth, stepsCountInt * stepHeight / mHeight, 1f);

        // From here on, height reports the logical height stepsHeight * count instead.
        mHeight = stepsHeight * (stepsCountInt);

        Vector3 currentStepPosition = new Vector3(startStepPositionX.value, 0f, 0f);

        // If the run would pass maxXPosition, the start is re-rolled between
        // startStepPositionX.min and the last start that still fits.
        if (currentStepPosition.x + (stepsCountInt * stepsLength) > maxXPosition)
        {
            currentStepPosition.x = Random.Range(startStepPositionX.min, maxXPosition - (stepsCountInt * stepsLength));
        }

        // Each step's back sprite stretches from the step's x to half the screen width plus 1,
        // e.g. screen width 10 and a step at x 2 give x scale 4.
        float maxStepXPosition = ScreenManager.getInstance().screenWidth * 0.5f + 1f;

        while (stepsCountInt > 0)
        {
            stepsCountInt--;

            GameObject stairsStepGo = Instantiate(stairsStepPrefab, transform);
            stairsStepGo.transform.localPosition = currentStepPosition;

            // The position advances after placement, so the first step sits exactly at the start
            // position.
            currentStepPosition.x += stepsLength;

            currentStepPosition.y += stepsHeight;

            StairsStep stairsStep = stairsStepGo.GetComponent<StairsStep>();
            stairsStep.backSpriteRenderer.transform.localScale = new Vector3((maxStepXPosition - stairsStepGo.transform.localPosition.x) / 1f, 1f, 1f);

            stairsSteps.Add(stairsStep);
        }
    }

    //--------------------------------------- MonoBehaviour ---------------------------------------//

    private void Start()
    {
    }

    private void Update()
    {
    }
}
