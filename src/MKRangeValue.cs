/*
 * A serialisable min/max pair that returns a new random float in its range on each read of value
 * or call to getValue. When min equals max, as with the single-value constructor, it always
 * returns that value.
 */
using UnityEngine;

[System.Serializable]
public class MKRangeValue {
    public MKRangeValue()
    {
    }

    public MKRangeValue(float value)
    {
        this.min = value;
        this.max = value;
    }

    public MKRangeValue(float min, float max)
    {
        this.min = min;
        this.max = max;
    }

	public float min;
	public float max;

	public float value{
		get{
			return Random.Range(min, max); 
		}
	}

	public float getValue(){
		return Random.Range(min, max); 
	}
	
	/// <summary>
	/// Makes a new instance with the same bounds, so changing the copy leaves this one as it is.
	/// </summary>
	public MKRangeValue clone(){
		return new MKRangeValue(min, max);
	}

	public override string ToString()
	{
		return string.Format("MKRangeIntValue min = {0} max = {1}", min, max);
	}
}
