// Stand-in for Unity's UnityEngine.Renderer, plain: draw state (enabled, material, sorting); nothing is drawn.
// Reading .material gives this renderer its own copy of the shared material on first access, as Unity does.
namespace UnityEngine {
    public class Renderer : Component {
        private bool m_Enabled = true;
        private Material m_SharedMaterial;
        private int m_SortingLayerID;
        private int m_SortingOrder;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public Material sharedMaterial { get { return m_SharedMaterial; } set { m_SharedMaterial = value; } }

        public Material material {
            get {
                if (m_SharedMaterial == null) {
                    return null;
                }
                if (!ReferenceEquals(m_SharedMaterial.m_InstanceOwner, this)) {
                    Material instance = new Material(m_SharedMaterial);
                    instance.name = m_SharedMaterial.name + " (Instance)";
                    instance.m_InstanceOwner = this;
                    m_SharedMaterial = instance;
                }
                return m_SharedMaterial;
            }
            set { m_SharedMaterial = value; }
        }

        public int sortingLayerID { get { return m_SortingLayerID; } set { m_SortingLayerID = value; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
    }
}
