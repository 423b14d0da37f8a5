/*
 * Picks random integers in an inclusive range, either freshly on every read or once, with the
 * result cached until updateStaticValue clears the cache.
 */
using UnityEngine;

[System.Serializable]
public class MKRangeIntValue {
	public int min;
	public int max;
	private int mStaticValue;
	private bool mIsStaticValue;

	public MKRangeIntValue()
	{
		mIsStaticValue = false;
	}

	public MKRangeIntValue(int min, int max) : this()
	{
		this.min = min;
		this.max = max;
	}

	public MKRangeIntValue(int value) : this(value, value)
	{

	}
	public int getValue()
	{
		// Integer Random.Range excludes its upper bound, so max+1 makes max reachable; e.g. min 1,
		// max 3 yields 1, 2 or 3.
		return (UnityEngine.Random.Range (min, max+1));
	}

    public int value
    {
        get { return UnityEngine.Random.Range(min, max + 1); }
    }

    public int staticValue
    {
        get
        {
            if (!mIsStaticValue)
            {
                mIsStaticValue = true;
                mStaticValue = value;
            }
                
            return mStaticValue;
        }
    }
	public int updateStaticValue()
	{
		// Clearing the flag makes staticValue draw and cache a new value.
		mIsStaticValue = false;
		return staticValue;
	}

    public override string ToString()
    {
        return string.Format("MKRangeIntValue min = {0} max = {1}", min, max);
    }
}
