/*
 * Rolls a yes or no with the set probability; a chance below 0 never passes and one above 1 always
 * passes, and the slider range allows both.
 */
using UnityEngine;

[System.Serializable]
public class MKChanceValue {
	[Range(-0.01f, 1.01f)]
	public float chance;
	
	public bool value{
		get{
			return Random.value <= chance;
		}
	}
}
