/*
 * Finds a descendant by exact name at any depth, inactive ones included; the nearest level is
 * searched first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Returns null when no descendant has that name; the root itself is not a candidate.
        /// </summary>
        public static Transform FindDeepChild(this Transform i_Root, string i_Name)
        {
            Queue<Transform> queue = new Queue<Transform>();
            queue.Enqueue(i_Root);
            while (queue.Count > 0)
            {
                Transform parent = queue.Dequeue();
                for (int i = 0; i < parent.childCount; i++)
                {
                    Transform child = parent.GetChild(i);
                    if (child.name == i_Name)
                        return child;
                    queue.Enqueue(child);
                }
            }
            return null;
        }

        /// <summary>
        /// The component T on the descendant of that name, or null when either is missing.
        /// </summary>
        public static T FindDeepChild<T>(this Transform i_Root, string i_Name) where T : Component
        {
            Transform child = i_Root.FindDeepChild(i_Name);
            return child != null ? child.GetComponent<T>() : null;
        }
    }
}
