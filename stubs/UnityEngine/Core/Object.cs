// Stand-in for Unity's UnityEngine.Object: name, instance id, Unity's null semantics for destroyed
// objects, Destroy (deferred to the end of the frame, or after a delay), Instantiate (a deep clone
// of a GameObject with its children and components) and FindObjectOfType(s) over live objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId = 1;
        readonly int m_InstanceId = s_NextId++;
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public int GetInstanceID() { return m_InstanceId; }

        internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !IsAlive(a), bNull = !IsAlive(b);
            if (aNull || bNull) { return aNull && bNull; }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return IsAlive(o); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && o is null) { return false; }
            return this == o;
        }

        public override int GetHashCode() { return m_InstanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) { return; }
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsAlive(obj)) { return; }
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Given a child object, this stub moves its whole root hierarchy; Unity accepts only
            // root GameObjects or components on them and otherwise logs a warning without applying
            // the call.
            if (go != null) { go.transform.root.gameObject.MoveToScene(SceneManagement.SceneManager.DontDestroyOnLoadHandle); }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in EngineLoop.LiveObjects())
            {
                if (!go.activeInHierarchy) { continue; }
                // A matching GameObject skips its components, so for a type both match, such as
                // Object, the result holds the GameObjects but none of their components, where
                // Unity lists the components as well.
                if (type.IsInstanceOfType(go)) { found.Add(go); continue; }
                foreach (Component c in go.m_Components)
                {
                    if (IsAlive(c) && type.IsInstanceOfType(c)) { found.Add(c); }
                }
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                found.AddRange(ScriptableObject.s_Instances.Where(s => IsAlive(s) && type.IsInstanceOfType(s)));
            }
            return found.ToArray();
        }
    }
}
