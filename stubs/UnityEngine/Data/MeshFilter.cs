// Stand-in for Unity's UnityEngine.MeshFilter, plain: holds the mesh of a MeshRenderer. Reading .mesh gives
// this filter its own copy of the shared mesh on first access, as Unity does.
namespace UnityEngine {
    public sealed class MeshFilter : Component {
        private Mesh m_SharedMesh;

        public Mesh mesh {
            get {
                if (m_SharedMesh == null) {
                    return null;
                }
                if (!ReferenceEquals(m_SharedMesh.m_InstanceOwner, this)) {
                    Mesh instance = m_SharedMesh.CloneMesh();
                    instance.m_InstanceOwner = this;
                    m_SharedMesh = instance;
                }
                return m_SharedMesh;
            }
            set { m_SharedMesh = value; }
        }
    }
}
