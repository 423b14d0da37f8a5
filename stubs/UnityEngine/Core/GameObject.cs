// Stand-in for Unity's UnityEngine.GameObject: components, hierarchy through its Transform, tag,
// active state (with Awake/OnEnable/OnDisable delivered as Unity does) and the scene it lives in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The tag is a plain field that accepts any string, and CompareTag matches it as text; Unity
    /// rejects and reports tags that the project does not define.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal int m_SceneHandle;
        internal bool m_IsAsset;
        bool m_ActiveSelf = true;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, null) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_IsAsset = EngineLoop.CreatingAssets;
            m_SceneHandle = m_IsAsset ? 0 : EngineLoop.SceneForNewObjects;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!m_IsAsset) { EngineLoop.Register(this); }
            if (components != null) { foreach (Type t in components) { AddComponent(t); } }
        }

        public Transform transform { get { return m_Transform; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && !m_Destroyed && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) { return; }
            List<Behaviour> wereActive = value ? null : EnabledBehavioursInHierarchy();
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            if (m_IsAsset) { return; }
            if (value && !wasActive && activeInHierarchy) { EngineLoop.Activate(this); }
            else if (!value && wasActive)
            {
                foreach (Behaviour b in wereActive) { EngineLoop.Deactivate(b); }
            }
        }

        internal List<Behaviour> EnabledBehavioursInHierarchy()
        {
            List<Behaviour> list = new List<Behaviour>();
            if (!activeInHierarchy) { return list; }
            CollectEnabled(this, list);
            return list;
        }

        static void CollectEnabled(GameObject go, List<Behaviour> list)
        {
            if (!go.m_ActiveSelf) { return; }
            foreach (Component c in go.m_Components)
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.enabled && b.m_Awoken) { list.Add(b); }
            }
            foreach (Transform child in go.m_Transform.m_Children) { CollectEnabled(child.gameObject, list); }
        }

        internal void MoveToScene(int handle)
        {
            m_SceneHandle = handle;
            foreach (Transform child in m_Transform.m_Children) { child.gameObject.MoveToScene(handle); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform) && !(m_Transform is RectTransform)) { m_Transform.ReplaceWith(new RectTransform()); }
                return m_Transform;
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (!m_IsAsset) { EngineLoop.ComponentAdded(c); }
            return c;
        }

        internal IEnumerable<Component> LiveComponents() { return m_Components.Where(c => IsAlive(c)); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return LiveComponents().FirstOrDefault(c => type.IsInstanceOfType(c)); }

        public T[] GetComponents<T>() { return LiveComponents().OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(this, includeInactive, list);
            return list.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) { return; }
            list.AddRange(go.LiveComponents().OfType<T>());
            foreach (Transform child in go.m_Transform.m_Children) { CollectInChildren(child.gameObject, includeInactive, list); }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) { continue; }
                T found = t.gameObject.GetComponent<T>();
                if (found != null) { return found; }
            }
            return default(T);
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object, as Unity's SendMessage.</summary>
        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>
        /// If no script has the method, nothing happens here; Unity's default SendMessage logs an
        /// error when no receiver is found.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour mb in LiveComponents().OfType<MonoBehaviour>().ToList())
            {
                Messages.Call(mb, methodName, value);
            }
        }
    }
}
