/*
 * Geometry helpers: the distance from a point to a line segment, and an overlap test for rects
 * whose x and y are treated as centres.
 */
using UnityEngine;

public class MKMathf {
    //Returns distance from aPoint to aSegment.
    public static float getDistancePointToSegment(Vector3 aPoint, Vector3 aSegment01, Vector3 aSegment02) {
        Vector3 v = aSegment02 - aSegment01;
        Vector3 w = aPoint - aSegment01;

        // This is the dot product of w and v; zero or below means the point projects before the
        // start, so the start is nearest, and a zero-length segment always takes this branch.
        float c1 = w.x * v.x + w.y * v.y + w.z * v.z;
        if (c1 <= 0) {
            return (aPoint - aSegment01).magnitude;
        }

        float c2 = v.x * v.x + v.y * v.y  + v.z * v.z;
        // c2 is the squared length, so c1 of at least c2 means the projection lies past the end.
        if (c2 <= c1) {
            return (aPoint - aSegment02).magnitude;
        }
    
        // b is the fraction along the segment: for a segment from (0,0,0) to (4,0,0) and the point
        // (1,3,0), c1 = 4, c2 = 16, b = 0.25, Pb = (1,0,0) and the distance is 3.
        float b = c1 / c2;
        Vector3 Pb = aSegment01 + b * v;

        return (aPoint - Pb).magnitude;
    }

    public static bool intersectsXYCentre(Rect aRect01, Rect aRect02)
    {
        // Treats x and y as centres with half the size on either side, not as the corner a Rect
        // normally uses; edges that only touch count as overlapping because the comparisons are
        // strict.
        if (aRect01.y + aRect01.height * 0.5f < aRect02.y - aRect02.height * 0.5f
            || aRect01.y - aRect01.height * 0.5f > aRect02.y + aRect02.height * 0.5f)
        {
            return false;
        }

        if (aRect01.x + aRect01.width * 0.5f < aRect02.x - aRect02.width * 0.5f
            || aRect01.x - aRect01.width * 0.5f > aRect02.x + aRect02.width * 0.5f)
        {
            return false;
        }

        return true;
    }
}
