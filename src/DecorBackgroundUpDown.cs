/*
 * Places a decoration either on top of the floor (isUp) or at its base. The x range runs from the
 * stairs to the screen edge, with minimum gaps, and lengthFromScreen or lenghtFromStep1 can narrow
 * it to a band. Top items use floor-local coordinates at the floor height and the background
 * sorting order. Bottom items use world coordinates at the previous floor's y, are mirrored by
 * floor side, and use the foreground order.
 */
using UnityEngine;

using Dreamteck.Splines;
using Dreamteck;

public class DecorBackgroundUpDown : DecorBackgroundBase	{

    public bool isUp;
    public float minDistanceFromScreen;
    public float minDistanceFromStep1;

    public float lengthFromScreen = 999;
    public float lenghtFromStep1 = 999;

    protected override void start() {
        base.start();
    }

    public override void init(Floor aFloor, bool aIsHang, int aOrderBackground, int aOrderForeground) {
        base.init(aFloor,aIsHang,aOrderBackground,aOrderForeground);
        if (isUp) {
            // The left limit is the x of the top stair step.
            float minX=(aFloor.stepsCount-1)*aFloor.stairsStepSetting.stepWidth;
            minX = minX + minDistanceFromStep1;

            float maxScreenX = Camera.main.orthographicSize * ((float)Camera.main.pixelWidth/ (float)Camera.main.pixelHeight) + (aFloor.isRight ? -aFloor.stairsRenderer.transform.localPosition.x : aFloor.stairsRenderer.transform.localPosition.x);
            maxScreenX = maxScreenX - minDistanceFromScreen;

            // A range longer than lengthFromScreen is cut to the band next to the screen edge.
            // Otherwise it is capped at lenghtFromStep1 from the step. For example, with minX 2,
            // maxScreenX 9 and lengthFromScreen 4, the range becomes 5..9.
            if (maxScreenX - lengthFromScreen > minX) {
                minX = maxScreenX - lengthFromScreen;
            }else if(minX+ lenghtFromStep1 <maxScreenX) {
                maxScreenX = minX + lenghtFromStep1;
            }


            transform.localPosition = new Vector3(UnityEngine.Random.Range(minX, maxScreenX), aFloor.height, 0);
            spriteRenderer.sortingOrder = aOrderBackground;
        } else {
            float floorY = aFloor.transform.position.y;
            // With no previous floor, the base is this floor's y and the last stair step's
            // mirrored world x. Otherwise the previous floor's y and its stairs offset are used.
            float minX = -aFloor.stairsSteps[aFloor.stairsSteps.Count - 1].step01.transform.position.x;
            Floor previousFloor = FloorsManager.getInstance().getPreviousFloor(aFloor);
            if (previousFloor != null) {
                floorY = previousFloor.transform.position.y;
                minX = (previousFloor.isRight ? -previousFloor.stairsRenderer.transform.localPosition.x : previousFloor.stairsRenderer.transform.localPosition.x);
            }
            minX = minX + minDistanceFromStep1;


            float maxScreenX = Camera.main.orthographicSize * ((float)Camera.main.pixelWidth / (float)Camera.main.pixelHeight);
            maxScreenX = maxScreenX - minDistanceFromScreen;

            if (maxScreenX - lengthFromScreen>minX) {
                minX = maxScreenX - lengthFromScreen;
            } else if (minX + lenghtFromStep1 < maxScreenX) {
                maxScreenX = minX + lenghtFromStep1;
            }

            // The distance range is applied to the right, or negated to the left when the floor is
            // not isRight.
            transform.position = new Vector3(aFloor.isRight ? UnityEngine.Random.Range(minX, maxScreenX) : -UnityEngine.Random.Range(minX, maxScreenX), floorY, 0);
            spriteRenderer.sortingOrder = aOrderForeground;
        }
        start();
    }
}
