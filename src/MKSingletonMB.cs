/*
 * Scene singleton for MonoBehaviours such as the settings holders: getInstance finds the object in
 * the scene on first use and caches it. A cached instance that has been destroyed compares equal to
 * null, so the next call looks the scene up again.
 */
using UnityEngine;

public class MKSingletonMB<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T sInstance;

	public static T getInstance()
	{
		if (sInstance == null)
		{
			sInstance = (T)FindObjectOfType(typeof(T));
		}
		return sInstance;
	}
}
