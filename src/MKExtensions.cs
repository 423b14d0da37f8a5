/*
 * Transform and GameObject helpers that find a descendant by name and destroy objects in a way
 * that works both in edit mode and in play mode.
 */
using UnityEngine;

public static class MKExtensions
{
    /// <summary>
    /// Searches depth-first, checking a node before its children in order, and returns the first
    /// match or null.
    /// </summary>
    public static Transform search(this Transform aTarget, string aName)
    {
        if (aTarget.name == aName)
        {
            return aTarget;
        }

        for (int i = 0; i < aTarget.childCount; i++)
        {
            Transform result = search(aTarget.GetChild(i), aName);
            if (result != null)
            {
                return result;
            }
        }

        return null;
    }
	
    public static void removeAllChild(this Transform aTransform)
    {
        if (!Application.isPlaying)
        {
            // DestroyImmediate removes the child at once, so index 0 always holds the next one.
            while (aTransform.childCount > 0)
            {
                Object.DestroyImmediate(aTransform.GetChild(0).gameObject);
            }
        }
        else
        {
            // Destroy only takes effect at the end of the frame, so childCount stays the same
            // during the loop and each child is reached by its own index.
            int count = aTransform.childCount;
            for (int i = 0; i < count; i++)
                Object.Destroy(aTransform.GetChild(i).gameObject);
        }
    }

    public static void destroySafe(this GameObject aGameObject)
    {
        // Unity's overloaded null check also skips objects that have already been destroyed.
        if (aGameObject != null)
        {
            if (!Application.isPlaying)
            {
                Object.DestroyImmediate(aGameObject);
            }
            else
            {
                Object.Destroy(aGameObject);
            }
        }
    }
}
