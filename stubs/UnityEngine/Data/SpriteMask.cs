// Stand-in for Unity's UnityEngine.SpriteMask, plain: the mask sprite and the sorting range it affects.
namespace UnityEngine {
    public sealed class SpriteMask : Renderer {
        private Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public int frontSortingLayerID { get; set; }
        public int frontSortingOrder { get; set; }
        public int backSortingLayerID { get; set; }
        public int backSortingOrder { get; set; }
        public bool isCustomRangeActive { get; set; }
    }
}
