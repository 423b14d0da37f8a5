// Stand-in for uGUI's UnityEngine.UI.ColorBlock, plain: the tint colors of a Selectable's states and the fade time.
namespace UnityEngine.UI {
    /// <summary>
    /// uGUI's ColorBlock also has selectedColor and colorMultiplier, which this stub lacks.
    /// </summary>
    public struct ColorBlock {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float fadeDuration { get; set; }

        public static ColorBlock defaultColorBlock {
            get {
                ColorBlock block = new ColorBlock();
                block.normalColor = new Color(1f, 1f, 1f, 1f);
                block.highlightedColor = new Color(245f / 255f, 245f / 255f, 245f / 255f, 1f);
                block.pressedColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 1f);
                block.disabledColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 128f / 255f);
                block.fadeDuration = 0.1f;
                return block;
            }
        }
    }
}
