/*
 * The LifeCycleManager listener lists: SortedList<int, listener> keyed by each listener's
 * GetExecutionOrder(), so events reach lower orders first. Listeners that share an order all get a
 * key, in the order they registered; dispatch runs over a copy and skips listeners that are gone.
 */
using System;
using System.Collections.Generic;

namespace LorvaTor
{
    public static class SortedListExtensions
    {
        /// <summary>
        /// Calls the action for each live listener. The list may change while it runs (a listener
        /// enables, disables or destroys objects): a listener added meanwhile waits for the next
        /// event, and one removed meanwhile is skipped.
        /// </summary>
        public static void ForEachIfNotNull<T>(this SortedList<int, T> i_List, Action<KeyValuePair<int, T>> i_Action)
        {
            if (i_List == null || i_List.Count == 0)
                return;

            KeyValuePair<int, T>[] entries = new KeyValuePair<int, T>[i_List.Count];
            int index = 0;
            foreach (KeyValuePair<int, T> entry in i_List)
                entries[index++] = entry;

            foreach (KeyValuePair<int, T> entry in entries)
            {
                if (isNull(entry.Value))
                    continue;

                T current;
                if (!i_List.TryGetValue(entry.Key, out current) || !ReferenceEquals(current, entry.Value))
                    continue;

                i_Action(entry);
            }
        }

        /// <summary>
        /// Removes the entries whose listener is null or a destroyed object.
        /// </summary>
        public static void ClearNullInDic<T>(this SortedList<int, T> i_List)
        {
            if (i_List == null)
                return;

            for (int i = i_List.Count - 1; i >= 0; i--)
            {
                if (isNull(i_List.Values[i]))
                    i_List.RemoveAt(i);
            }
        }

        /// <summary>
        /// Adds the listener at its order. Skipped when it is null (the object does not implement
        /// the interface), when it is an i_ExcludedSourceType (the type that raises these events, so
        /// it would hear its own events again), or when it is already in the list. A taken key moves
        /// the listener to the next free key, so listeners of one order keep their registration
        /// order.
        /// </summary>
        public static void AddIfNotNull<T>(this SortedList<int, T> i_List, T i_Item, Type i_ExcludedSourceType, int i_Order)
        {
            if (i_List == null || isNull(i_Item))
                return;

            if (i_ExcludedSourceType != null && i_ExcludedSourceType.IsInstanceOfType(i_Item))
                return;

            if (indexOfReference(i_List, i_Item) >= 0)
                return;

            int key = i_Order;
            while (i_List.ContainsKey(key))
                key++;
            i_List.Add(key, i_Item);
        }

        /// <summary>
        /// Removes the listener, wherever its key is.
        /// </summary>
        public static void RemoveIfNotNull<T>(this SortedList<int, T> i_List, T i_Item)
        {
            if (i_List == null || ReferenceEquals(i_Item, null))
                return;

            int index = indexOfReference(i_List, i_Item);
            if (index >= 0)
                i_List.RemoveAt(index);
        }

        private static int indexOfReference<T>(SortedList<int, T> i_List, T i_Item)
        {
            IList<T> values = i_List.Values;
            for (int i = 0; i < values.Count; i++)
            {
                if (ReferenceEquals(values[i], i_Item))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Null, or a UnityEngine.Object that has been destroyed.
        /// </summary>
        private static bool isNull(object i_Item)
        {
            UnityEngine.Object unityObject = i_Item as UnityEngine.Object;
            if (!ReferenceEquals(unityObject, null))
                return unityObject == null;
            return i_Item == null;
        }
    }
}
