/*
 * Places a background decoration on a floor by random trial and rejects positions that overlap
 * rectangles already occupied. The base init scales and flips the object, then init02 sets the
 * sorting order and makes up to seven placement attempts. Hanging items are placed in the floor's
 * local space between the previous floor's bottom and this floor's height, and to the right of the
 * stair step under them. Other items sit at floor level in world space and are mirrored by the
 * floor side. getBorderRects turns the serialized border rectangles into world rectangles for the
 * overlap test.
 */
using System.Collections.Generic;
using UnityEngine;

using Dreamteck.Splines;
using Dreamteck;

public class DecorBackground02 : DecorBackgroundBase {
    public bool isScreenAttach;
    public Rect rect;
    public List<Rect> borderRects;
    public bool isHang;
    public bool isScale1;
    public int order;
    public bool checkRects;

    /// <summary>
    /// Returns true once a placement passes the overlap test, or at once when checkRects is off.
    /// After seven failed tries it returns false and leaves the object at its last tried position.
    /// </summary>
    public bool init02(Floor aFloor, int aOrderForeground, List<Rect> aRects) {
        spriteRenderer.sortingOrder = aOrderForeground + order;

        int maxCount = 7;
        while (maxCount > 0) {
            maxCount--;
            Floor previousFloor = FloorsManager.getInstance().getPreviousFloor(aFloor);
            if (isHang) {
                float maxY = aFloor.height;
                // rect.y is the rect's centre offset from the pivot, scaled by localScale.y.
                // Subtracting that offset and half the scaled height keeps the rect's top edge at
                // or below the floor height.
                maxY = maxY + (-rect.y * transform.localScale.y) - rect.height * transform.localScale.y * 0.5f;
                float minY = 0;
                if (previousFloor != null) {
                    minY = -previousFloor.height;
                }
                // This does the same for the bottom edge, which must stay at or above minus the
                // previous floor's height, or at or above 0 when there is no previous floor.
                minY = minY+ (- rect.y * transform.localScale.y) + rect.height * transform.localScale.y * 0.5f;

                float y = UnityEngine.Random.Range(minY, maxY);

                // This is half the visible width of the orthographic camera (size times aspect),
                // shifted by the stairs renderer's local x, and negated when aFloor.isRight. It
                // gives the screen edge in the floor's local space.
                float maxScreenX = Camera.main.orthographicSize * ((float)Camera.main.pixelWidth / (float)Camera.main.pixelHeight) + (aFloor.isRight ? -aFloor.stairsRenderer.transform.localPosition.x : aFloor.stairsRenderer.transform.localPosition.x);

                if (isScreenAttach) {
                    transform.localPosition = new Vector3(maxScreenX, y, 0);
                } else {

                    float minX = 0;

                    // This is the rect's top edge. Each full step height below it pushes the left
                    // limit one step width right, so the item clears the stairs. For example, a
                    // top at 2.5 with stepHeight 1 and stepWidth 0.8 gives index 2 and minX 1.6.
                    float deltaY = y+((rect.y * transform.localScale.y) +  rect.height * transform.localScale.y * 0.5f);
                    if(deltaY>0) {
                        int index = (int)(deltaY/ aFloor.stairsStepSetting.stepHeight);
                        minX = index* aFloor.stairsStepSetting.stepWidth;
                    }

                    minX = minX + Mathf.Abs(rect.width * 0.5f * transform.localScale.x);
                    maxScreenX = maxScreenX - Mathf.Abs(rect.width * 0.5f * transform.localScale.x);

                    // When the item is wider than the space left, the range collapses to the
                    // single point minX.
                    if (minX> maxScreenX) {
                        maxScreenX = minX;
                    }

                    transform.localPosition = new Vector3(UnityEngine.Random.Range(minX, maxScreenX), y, 0);
                }

            } else {

                float maxScreenX = Camera.main.orthographicSize * ((float)Camera.main.pixelWidth / (float)Camera.main.pixelHeight);
                float floorY = aFloor.transform.position.y;
                // Without a previous floor, the left limit is the negated world x of the last
                // stair step's step01. Otherwise it is the previous floor's stairs offset, and the
                // floor y comes from that floor too.
                float minX = -aFloor.stairsSteps[aFloor.stairsSteps.Count - 1].step01.transform.position.x;
                if(previousFloor!=null) {
                    floorY = previousFloor.transform.position.y;
                    minX=previousFloor.isRight?-previousFloor.stairsRenderer.transform.localPosition.x : previousFloor.stairsRenderer.transform.localPosition.x;
                }

                if (isScreenAttach) {
                    transform.position = new Vector3(aFloor.isRight ? maxScreenX : -maxScreenX, floorY, 0);
                } else {

                    minX = minX + Mathf.Abs(rect.width * 0.5f * transform.localScale.x);
                    maxScreenX = maxScreenX - Mathf.Abs(rect.width * 0.5f * transform.localScale.x);
                    // The range is measured as a distance. It is applied on the right, or mirrored
                    // to the left when the floor is not isRight.
                    transform.position = new Vector3(aFloor.isRight? UnityEngine.Random.Range(minX, maxScreenX): -UnityEngine.Random.Range(minX, maxScreenX), floorY, 0);
                }

            }

            // The scale is corrected before the border rects are computed, so they describe the
            // final transform.
            updateScale1();
            if (checkRects) {
                List<Rect> rects = getBorderRects();
                bool inCollision = false;
                // Any intersection between any border rect and any rect in aRects causes a retry.
                // break only leaves the inner loop.
                foreach (Rect r0 in aRects) {
                    foreach (Rect r in rects) {
                        if (MKMathf.intersectsXYCentre(r,r0)) {
                            inCollision = true;
                            break;
                        }
                    }
                }
                if (!inCollision) {
                    return true;
                }
            } else {
                return true;
            }
        }
        return false;
    }

    public List<Rect> getBorderRects() {
        List<Rect> list = new List<Rect>();
        foreach (Rect r in borderRects) {
            // The world x is the object's own x, and the rect's own x is not used. Width and
            // height are absolute values, so a mirrored scale still gives a positive size.
            list.Add(new Rect(transform.position.x, transform.position.y + r.y * transform.localScale.y, Mathf.Abs(r.width * transform.localScale.x), Mathf.Abs(r.height * transform.localScale.y)));
        }
        return list;
    }

    void updateScale1() {
        if (isScale1) {
            // If the world x-scale is negative, the local x sign is flipped so the sprite faces
            // the non-mirrored way. The local z is reset to 1.
            if (transform.lossyScale.x < 0) {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, 1);
            }
        }
    }


    private void OnDrawGizmosSelected() {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(new Vector3(transform.position.x, transform.position.y+rect.y * transform.localScale.y, 0), new Vector3(rect.width * transform.localScale.x, rect.height * transform.localScale.y, 1));

        Gizmos.color = Color.red;
        foreach (Rect r in borderRects) {
            Gizmos.DrawWireCube(new Vector3(transform.position.x, transform.position.y + r.y * transform.localScale.y, 0), new Vector3(r.width * transform.localScale.x, r.height * transform.localScale.y, 1));
            

        }
    }
}
