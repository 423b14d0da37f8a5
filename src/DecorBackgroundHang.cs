/*
 * Positions a hanging decoration in a floor's local space. It picks a random height between the
 * previous floor's bottom and this floor's top, inset by the minimum distances. It then picks x
 * between the stair step below that height and the screen edge. The length fields can narrow each
 * range to a band next to one end. The defaults of 999 leave the range whole unless it is longer
 * than that.
 */
using UnityEngine;

using Dreamteck.Splines;
using Dreamteck;

public class DecorBackgroundHang : DecorBackgroundBase {
    public float minDistanceFromUp;
    public float minDistanceFromDown;
    public float minDistanceFromScreen;
    public float minDistanceFromStep;

    public float lengthFromUp = 999;
    public float lengthFromDown = 999;
    public float lengthFromScreen = 999;
    public float lenghtFromStep = 999;

    protected override void start() {
        base.start();
    }

    public override void init(Floor aFloor, bool aIsHang, int aOrderBackground, int aOrderForeground) {
        base.init(aFloor, aIsHang, aOrderBackground, aOrderForeground);
        float maxY = aFloor.height;
        maxY = maxY - minDistanceFromUp;
        float minY = 0;
        Floor previousFloor = FloorsManager.getInstance().getPreviousFloor(aFloor);
        if (previousFloor != null) {
            minY = -previousFloor.height;
        }
        minY = minY + minDistanceFromDown;

        // If the range is longer than lengthFromUp, it is cut to the top band. Otherwise it is
        // capped at lengthFromDown from the bottom. For example, with minY 0, maxY 10 and
        // lengthFromUp 3, the range becomes 7..10.
        if (maxY - lengthFromUp > minY) {
            minY = maxY - lengthFromUp;
        }else if(minY+ lengthFromDown<maxY) {
            maxY = minY + lengthFromDown;
        }

        float y = UnityEngine.Random.Range(minY, maxY);

        float minX = 0;
        if(y>0) {
            // This counts the full step heights below y and moves the left limit one step width
            // per step, so the item stays right of the stairs.
            int index = (int)(y / aFloor.stairsStepSetting.stepHeight);
            minX = index * aFloor.stairsStepSetting.stepWidth;
        }
        minX = minX + minDistanceFromStep;

        float maxScreenX = Camera.main.orthographicSize * ((float)Camera.main.pixelWidth / (float)Camera.main.pixelHeight) + (aFloor.isRight ? -aFloor.stairsRenderer.transform.localPosition.x : aFloor.stairsRenderer.transform.localPosition.x);
        maxScreenX = maxScreenX - minDistanceFromScreen;

        // This applies the same band rule horizontally. lengthFromScreen keeps x near the screen
        // edge, and lenghtFromStep keeps it near the steps.
        if (maxScreenX - lengthFromScreen > minX) {
            minX = maxScreenX - lengthFromScreen;
        } else if (minX + lenghtFromStep < maxScreenX) {
            maxScreenX = minX + lenghtFromStep;
        }

        transform.localPosition = new Vector3(UnityEngine.Random.Range(minX, maxScreenX), y, 0);

        spriteRenderer.sortingOrder = aOrderForeground;
        // start runs again after placement, as well as from Unity's Start.
        start();
    }
}
