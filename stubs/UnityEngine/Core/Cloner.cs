// Stand-in for Unity's instantiation: clones a GameObject with its children and components. Field
// values are copied (collections and [Serializable] objects deeply, as Unity's serializer does), and
// references to objects inside the original, delegates on them included, point into the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly HashSet<Type> s_EngineTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(ScriptableObject) };

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original is ScriptableObject)
            {
                ScriptableObject so = ScriptableObject.CreateInstance(original.GetType());
                CopyFields(original, so, new Dictionary<object, object>(new RefEq()));
                so.name = original.name + "(Clone)";
                return so;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(new RefEq());
            List<MonoBehaviour> created = new List<MonoBehaviour>();
            bool wasBuilding = EngineLoop.DeferAwake;
            EngineLoop.DeferAwake = true;
            GameObject clone;
            try
            {
                clone = CreateShell(source, map);
                CopyAll(source, map);
            }
            finally { EngineLoop.DeferAwake = wasBuilding; }
            clone.name = source.name + "(Clone)";
            Transform ct = clone.transform;
            if (parent != null) { ct.SetParent(parent, worldSpace); }
            if (position.HasValue) { ct.position = position.Value; }
            if (rotation.HasValue) { ct.rotation = rotation.Value; }
            if (!wasBuilding) { EngineLoop.FlushDeferred(); }
            return original is GameObject ? (Object)clone : (Object)map[original];
        }

        static GameObject CreateShell(GameObject source, Dictionary<object, object> map)
        {
            GameObject clone = new GameObject(source.name);
            map[source] = clone;
            clone.tag = source.tag;
            if (!source.activeSelf) { clone.SetActive(false); }
            if (source.transform is RectTransform) { clone.AddComponent<RectTransform>(); }
            map[source.transform] = clone.transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || !Object.IsAlive(c)) { continue; }
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc.m_GameObject = clone;
                if (c is Behaviour) { ((Behaviour)cc).m_Enabled = ((Behaviour)c).m_Enabled; }
                clone.m_Components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject cc = CreateShell(child.gameObject, map);
                cc.transform.SetParent(clone.transform, false);
            }
            return clone;
        }

        static void CopyAll(GameObject source, Dictionary<object, object> map)
        {
            GameObject clone = (GameObject)map[source];
            Transform st = source.transform, ct = clone.transform;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            // Of a RectTransform only sizeDelta and anchoredPosition are carried over, while
            // Unity's Instantiate also copies its anchors and pivot.
            if (st is RectTransform)
            {
                ((RectTransform)ct).sizeDelta = ((RectTransform)st).sizeDelta;
                ((RectTransform)ct).anchoredPosition = ((RectTransform)st).anchoredPosition;
            }
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || !Object.IsAlive(c)) { continue; }
                CopyFields(c, map[c], map);
                if (!clone.m_IsAsset) { EngineLoop.ComponentAdded((Component)map[c]); }
            }
            foreach (Transform child in st.m_Children) { CopyAll(child.gameObject, map); }
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Every instance field below the engine base types is copied, private and
            // [NonSerialized] ones too, while Unity's Instantiate carries over only serialized
            // fields and leaves the rest at their initial values.
            for (Type t = from.GetType(); t != null && !s_EngineTypes.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, Copy(f.GetValue(from), map));
                }
            }
        }

        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null) { return null; }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || type.IsPointer) { return value; }
            object mapped;
            if (map.TryGetValue(value, out mapped)) { return mapped; }
            if (value is Object) { return value; }
            // Delegates, and dictionaries below, are copied here, though Unity's serializer skips
            // both.
            if (value is Delegate) { return CopyDelegate((Delegate)value, map); }
            // A struct is kept whole, so references inside it are neither copied nor remapped,
            // unlike Unity, which serializes a [Serializable] struct's fields deeply.
            if (type.IsValueType) { return value; }
            if (value is Array)
            {
                Array a = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
                map[value] = copy;
                for (int i = 0; i < a.Length; i++) { copy.SetValue(Copy(a.GetValue(i), map), i); }
                return copy;
            }
            if (value is IDictionary && type.GetConstructor(Type.EmptyTypes) != null)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (DictionaryEntry e in (IDictionary)value) { copy[Copy(e.Key, map)] = Copy(e.Value, map); }
                return copy;
            }
            if (value is IList && type.GetConstructor(Type.EmptyTypes) != null)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (object e in (IList)value) { copy.Add(Copy(e, map)); }
                return copy;
            }
            if ((type.Attributes & TypeAttributes.Serializable) != 0)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(type);
                // Registering the copy keeps two references to one instance shared in the clone,
                // where Unity's serializer gives each field its own copy.
                map[value] = copy;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(copy, Copy(f.GetValue(value), map));
                    }
                }
                return copy;
            }
            // Other reference types are shared with the original, where Unity leaves such a field
            // at its initial value.
            return value;
        }

        static Delegate CopyDelegate(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (Delegate part in d.GetInvocationList())
            {
                object target;
                Delegate p = part;
                if (part.Target != null && map.TryGetValue(part.Target, out target) && target is Object)
                {
                    p = Delegate.CreateDelegate(part.GetType(), target, part.Method);
                }
                result = Delegate.Combine(result, p);
            }
            return result;
        }

        class RefEq : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }
    }
}
