/*
 * Singleton that stores floors per screen as a list of lists indexed by screen id, in the order
 * they were added. Most accessors have an overload that uses ScreenManager's current screenId.
 * Lookups and removals return null for an unknown screen, an empty screen or an out-of-range floor
 * index, so callers must handle null. floorCleared forwards a floor to its registered listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FloorsManager
{
    public delegate void NextFloorActivateListener(Floor aFloor);
    public delegate void FloorClearedListener(Floor aFloor);

    private static FloorsManager sInstance = null;

	/// <summary>
	/// The outer index is the screen id and the inner list holds floors in insertion order, so the
	/// last element is the most recently added floor.
	/// </summary>
	List<List<Floor>> mFloors;

    private event NextFloorActivateListener mNextFloorActivateListeners = (Floor a) => { };
    private event FloorClearedListener mFloorClearedListeners = (Floor a) => { };

    protected FloorsManager()
	{
		mFloors = new List<List<Floor>>();

		clearFloors();
	}

	public static FloorsManager getInstance()
	{
		if (sInstance == null)
		{
			sInstance = new FloorsManager();
		}
		return sInstance;
	}

	public void clearFloors()
	{
		mFloors.Clear();
	}

	/// <summary>
	/// Pops the top floor of a screen; returns null when that screen has no list or the list is
	/// empty.
	/// </summary>
	public Floor removeLastFloor(int aScreenId)
	{
		if (aScreenId >= mFloors.Count)
		{
			return null;
		}

		if (mFloors[aScreenId].Count > 0)
		{
			Floor floor = mFloors[aScreenId][mFloors[aScreenId].Count - 1];
			mFloors[aScreenId].RemoveAt(mFloors[aScreenId].Count - 1);
			return floor;
		}

		return null;
	}

	public Floor removeLastFloor()
	{
		return removeLastFloor(ScreenManager.getInstance().screenId);
	}

	public Floor getLastFloor(int aScreenId)
	{
		if (aScreenId >= mFloors.Count)
		{
			return null;
		}

		if (mFloors[aScreenId].Count > 0)
		{
			return mFloors[aScreenId][mFloors[aScreenId].Count - 1];
		}

		return null;
	}

	public Floor getLastFloor()
	{
		return getLastFloor(ScreenManager.getInstance().screenId);
	}

	public Floor getFloor(int aScreenId, int aFloorId)
	{
		if (aScreenId >= mFloors.Count)
		{
			return null;
		}

		if (aFloorId < 0 || aFloorId >= mFloors[aScreenId].Count)
		{
			return null;
		}

		return mFloors[aScreenId][aFloorId];
	}

	/// <summary>
	/// Matches by floorId rather than by reference. The search starts at index 1, so the first
	/// floor has no previous floor and yields null.
	/// </summary>
	public Floor getPreviousFloor(Floor aFloor)
	{
		if (aFloor.screenId >= mFloors.Count)
		{
			return null;
		}

		for (int i = 1; i < mFloors[aFloor.screenId].Count; i++)
		{
			if (mFloors[aFloor.screenId][i].floorId == aFloor.floorId)
			{
				return mFloors[aFloor.screenId][i - 1];
			}
		}

		return null;
	}

	public Floor getNextFloor(Floor aFloor)
	{
		if (aFloor.screenId >= mFloors.Count)
		{
			return null;
		}

		// Stops one short of the end, so the last floor, or a floor not found, yields null.
		for (int i = 0; i < mFloors[aFloor.screenId].Count - 1; i++)
		{
			if (mFloors[aFloor.screenId][i].floorId == aFloor.floorId)
			{
				return mFloors[aFloor.screenId][i + 1];
			}
		}

		return null;
	}

	public void addFloor(Floor aFloor, int aScreenId)
	{
		// Adds at most one inner list per call, so screens must be filled in sequence (0, 1, 2 and
		// so on). With two lists, adding to screen 3 creates index 2 only, and mFloors[3] is then
		// out of range.
		if (aScreenId >= mFloors.Count)
		{
			mFloors.Add(new List<Floor>());
		}

		mFloors[aScreenId].Add(aFloor);
	}

	public void addFloor(Floor aFloor)
	{
		addFloor(aFloor, ScreenManager.getInstance().screenId);
	}

	public void nextRoomActivate()
	{
		
	}

	public void floorCleared(Floor aFloor)
	{
        // Listeners are invoked synchronously, in subscription order.
        mFloorClearedListeners(aFloor);
    }

    public void addNextFloorActivateListener(NextFloorActivateListener aListener)
    {
        mNextFloorActivateListeners += aListener;
    }

    public void removeNextFloorActivateListener(NextFloorActivateListener aListener)
    {
        mNextFloorActivateListeners -= aListener;
    }

    public void addFloorClearedListener(FloorClearedListener aListener)
    {
        mFloorClearedListeners += aListener;
    }

    public void removeFloorClearedListener(FloorClearedListener aListener)
    {
        mFloorClearedListeners -= aListener;
    }
}
