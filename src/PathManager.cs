/*
 * Singleton that stores waypoints and builds a route between two heights. getPath scans mPoints as
 * if they are ordered by ascending y, so points must be added in that order. It gathers the points
 * lying strictly between the start and finish heights, plus any point within 0.1 of either end,
 * and always appends the finish point.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathManager
{
    /// <summary>
    /// Tolerance for treating two y values as the same height.
    /// </summary>
    private const float DELTA_POS_Y = 0.1f;
    private static PathManager sInstance;
    private List<Vector3> mPoints;
    protected PathManager()
    {
        mPoints = new List<Vector3>();
    }
    public static PathManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new PathManager();
        }
        return sInstance;
    }
    public void clear()
    {
        mPoints.Clear();
    }
    public void addPoint(Vector3 aPoint)
    {
        mPoints.Add(aPoint);
    }
    public List<Vector3> getPath(Vector3 aStartPoint, Vector3 aFinishPoint)
    {
        List<Vector3> result = new List<Vector3>();
        // The loop body always breaks after one pass; it only serves to allow early exits.
        while (true)
        {
            // Start and finish at the same height: the route is just the finish point.
            if (Mathf.Abs(aStartPoint.y - aFinishPoint.y) < DELTA_POS_Y)
            {
                break;
            }
            if (aFinishPoint.y > aStartPoint.y)
            {
                int startPointIdx = -1;
                // Finds the last point not above start + 0.1. Example: y = 0,1,2,3, start 0.05,
                // finish 2.5 gives index 0. Point 0 is within 0.1 of the start and is added, then
                // points 1 and 2 are added, and point 3 stops the scan. The result is p0, p1, p2,
                // finish.
                for (int k = 0;k < mPoints.Count; k++)
                {
                    if (mPoints[k].y > aStartPoint.y + DELTA_POS_Y)
                    {
                        startPointIdx = k - 1;
                        break;
                    }
                }
                // No point above the start, or the very first point is already above it: only the
                // finish is returned.
                if (startPointIdx < 0)
                {
                    break;
                }
                if (Mathf.Abs(mPoints[startPointIdx].y - aStartPoint.y) < DELTA_POS_Y)
                {
                    result.Add(mPoints[startPointIdx]);
                }
                startPointIdx++;
                for (int k = startPointIdx; k < mPoints.Count; k++)
                {
                    if (mPoints[k].y < aFinishPoint.y - DELTA_POS_Y)
                    {
                        result.Add(mPoints[k]);
                    }
                    else
                    {
                        startPointIdx = k;
                        break;
                    }
                }
                if (Mathf.Abs(mPoints[startPointIdx].y - aFinishPoint.y) < DELTA_POS_Y)
                {
                    result.Add(mPoints[startPointIdx]);
                }
                break;
            }
            else
            {
                // Downward case mirrors the upward one, scanning from the end for the first point
                // below start - 0.1.
                int startPointIdx = mPoints.Count;
                for (int k = mPoints.Count - 1;k >= 0;k--)
                {
                    if (mPoints[k].y < aStartPoint.y - DELTA_POS_Y)
                    {
                        startPointIdx = k + 1;
                        break;
                    }
                }
                // When the scan leaves the index at Count or Count - 1, the route is just the
                // finish point.
                if (startPointIdx >= mPoints.Count - 1)
                {
                    break;
                }
                if (Mathf.Abs(mPoints[startPointIdx].y - aStartPoint.y) < DELTA_POS_Y)
                {
                    result.Add(mPoints[startPointIdx]);
                }
                startPointIdx--;
                for (int k = startPointIdx; k >= 0; k--)
                {
                    if (mPoints[k].y > aFinishPoint.y + DELTA_POS_Y)
                    {
                        result.Add(mPoints[k]);
                    }
                    else
                    {
                        startPointIdx = k;
                        break;
                    }
                }
                if (Mathf.Abs(mPoints[startPointIdx].y - aFinishPoint.y) < DELTA_POS_Y)
                {
                    result.Add(mPoints[startPointIdx]);
                }
                break;
            }
        }
        result.Add(aFinishPoint);
        return result;
    }
}
