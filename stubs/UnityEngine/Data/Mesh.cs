// Stand-in for Unity's UnityEngine.Mesh, plain: vertex, triangle, uv and color arrays (the getters return copies, as in Unity).
using System;

namespace UnityEngine {
    public sealed class Mesh : Object {
        private Vector3[] m_Vertices = new Vector3[0];
        private int[] m_Triangles = new int[0];
        private Vector2[] m_Uv = new Vector2[0];
        private Color[] m_Colors = new Color[0];
        private Vector3 m_BoundsMin;
        private Vector3 m_BoundsMax;

        // The mesh filter that made this mesh as its own instance (see MeshFilter.mesh).
        internal MeshFilter m_InstanceOwner;

        public Vector3[] vertices {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public int[] triangles {
            get { return (int[])m_Triangles.Clone(); }
            // Indices are stored without being checked against the vertex count; Unity rejects
            // triangles that point past the vertices and reports an error.
            set { m_Triangles = value == null ? new int[0] : (int[])value.Clone(); }
        }

        /// <summary>
        /// Any length is accepted here, as it is for colors; Unity reports an error when uv or
        /// colors do not match the vertex count.
        /// </summary>
        public Vector2[] uv {
            get { return (Vector2[])m_Uv.Clone(); }
            set { m_Uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
        }

        public Color[] colors {
            get { return (Color[])m_Colors.Clone(); }
            set { m_Colors = value == null ? new Color[0] : (Color[])value.Clone(); }
        }

        public void Clear() {
            m_Vertices = new Vector3[0];
            m_Triangles = new int[0];
            m_Uv = new Vector2[0];
            m_Colors = new Color[0];
        }

        // Recomputes the axis-aligned box around the vertices.
        public void RecalculateBounds() {
            if (m_Vertices.Length == 0) {
                m_BoundsMin = Vector3.zero;
                m_BoundsMax = Vector3.zero;
                return;
            }
            Vector3 min = m_Vertices[0];
            Vector3 max = m_Vertices[0];
            foreach (Vector3 v in m_Vertices) {
                min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
            }
            m_BoundsMin = min;
            m_BoundsMax = max;
        }

        internal Mesh CloneMesh() {
            Mesh copy = new Mesh();
            copy.name = name + " Instance";
            copy.m_Vertices = (Vector3[])m_Vertices.Clone();
            copy.m_Triangles = (int[])m_Triangles.Clone();
            copy.m_Uv = (Vector2[])m_Uv.Clone();
            copy.m_Colors = (Color[])m_Colors.Clone();
            copy.m_BoundsMin = m_BoundsMin;
            copy.m_BoundsMax = m_BoundsMax;
            return copy;
        }
    }
}
