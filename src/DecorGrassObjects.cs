/*
 * Places a grass sprite on a floor and gives it a random sprite from the list. There is an even
 * chance it lands on the floor top, between the top step and the screen edge, or on a random stair
 * step.
 */
using System.Collections.Generic;
using UnityEngine;
using Dreamteck.Splines;
using Dreamteck;

public class DecorGrassObjects : DecorBackgroundBase {
    public List<Sprite> sprites;

    protected override void start() {
        base.start();
        // Random.Range with int arguments excludes the upper bound, so any index from 0 to Count-1
        // can be chosen.
        spriteRenderer.sprite = sprites[UnityEngine.Random.Range(0, sprites.Count)];
    }

    public override void init(Floor aFloor, bool aIsHang, int aOrderBackground, int aOrderForeground) {
        base.init(aFloor, aIsHang, aOrderBackground, aOrderForeground);
        if (UnityEngine.Random.value > 0.5f) {
            float minX = (aFloor.stepsCount - 1) * aFloor.stairsStepSetting.stepWidth;

            // The screen half-width here uses Screen.width and Screen.height instead of the
            // camera's pixel size.
            float maxX = Camera.main.orthographicSize * ((float)Screen.width / (float)Screen.height) + (aFloor.isRight ? -aFloor.stairsRenderer.transform.localPosition.x : aFloor.stairsRenderer.transform.localPosition.x);

            transform.localPosition = new Vector3(UnityEngine.Random.Range(minX, maxX), aFloor.height, 0);
        } else {

            // step is an int from 0 to stepsCount-2. x falls 20% to 80% of the way across the step
            // before step, and y is that step's height. For example, step 2 with width 1 and
            // height 0.5 gives x in 1.2..1.8 and y 1.
            int step = UnityEngine.Random.Range(0, aFloor.stepsCount - 1);
            transform.localPosition = new Vector3((step - 1) * aFloor.stairsStepSetting.stepWidth + UnityEngine.Random.Range(aFloor.stairsStepSetting.stepWidth * 0.2f, aFloor.stairsStepSetting.stepWidth * 0.8f), step * aFloor.stairsStepSetting.stepHeight, 0);

        }
        spriteRenderer.sortingOrder = aOrderForeground;
    }
}
