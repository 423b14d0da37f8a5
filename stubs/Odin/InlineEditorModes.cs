// Stand-in for Odin Inspector's Sirenix.OdinInspector.InlineEditorModes, plain: how an inline editor is drawn (only the value src uses).
namespace Sirenix.OdinInspector {
    public enum InlineEditorModes {
        GUIOnly
    }
}
