/*
 * Reports a missing reference without stopping the caller.
 */
using UnityEngine;

namespace LorvaTor
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Logs an error naming the owner, the method and the field when the object is null (or a
        /// destroyed UnityEngine.Object); it does nothing else.
        /// </summary>
        public static void ShowDebugErrorIfNull(this object i_Object, string i_OwnerName, string i_MethodName, string i_FieldName)
        {
            UnityEngine.Object unityObject = i_Object as UnityEngine.Object;
            bool isNull = ReferenceEquals(unityObject, null) ? i_Object == null : unityObject == null;
            if (isNull)
                Debug.LogError($"{i_OwnerName}.{i_MethodName}: {i_FieldName} is null");
        }
    }
}
