// Stand-in for Unity's UnityEngine.Transform: the hierarchy and local/world position, rotation and
// scale of a GameObject.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        Transform m_Parent;
        Vector3 m_LocalPosition = Vector3.zero;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;

        internal void ReplaceWith(Transform other)
        {
            other.m_GameObject = m_GameObject;
            other.m_Parent = m_Parent;
            other.m_LocalPosition = m_LocalPosition;
            other.m_LocalRotation = m_LocalRotation;
            other.m_LocalScale = m_LocalScale;
            other.m_Children.AddRange(m_Children);
            foreach (Transform c in m_Children) { c.m_Parent = other; }
            if (m_Parent != null) { m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = other; }
            int i = m_GameObject.m_Components.IndexOf(this);
            m_GameObject.m_Components[i] = other;
            m_GameObject.m_Transform = other;
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            if (m_Parent != null) { m_Parent.m_Children.Remove(this); }
            m_Parent = p;
            if (p != null)
            {
                p.m_Children.Add(this);
                gameObject.MoveToScene(p.gameObject.m_SceneHandle);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }

        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        public Transform Find(string n)
        {
            // Only direct children whose name matches n exactly are found; Unity's Find also
            // accepts a slash-separated path such as "Child/Grandchild" into deeper levels.
            foreach (Transform c in m_Children) { if (c.name == n) { return c; } }
            return null;
        }

        public IEnumerator GetEnumerator() { return new List<Transform>(m_Children).GetEnumerator(); }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }

        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = m_LocalScale;
                if (m_Parent == null) { return s; }
                Vector3 ps = m_Parent.lossyScale;
                return new Vector3(s.x * ps.x, s.y * ps.y, s.z * ps.z);
            }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }


        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = m_LocalPosition + m_LocalRotation * new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        /// <summary>
        /// This is a plain field here, not tied to localPosition; in Unity, setting
        /// anchoredPosition moves the transform.
        /// </summary>
        public Vector2 anchoredPosition;

        /// <summary>
        /// The rect is always centred on the transform with sizeDelta as its size, ignoring pivot
        /// and anchors; in Unity it follows the pivot, and sizeDelta equals the size only when the
        /// anchors meet.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
    }
}
