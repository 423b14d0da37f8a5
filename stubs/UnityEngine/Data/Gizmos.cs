// Stand-in for Unity's UnityEngine.Gizmos, plain: editor scene-view drawing; nothing is drawn here.
namespace UnityEngine {
    public static class Gizmos {
        public static Color color { get; set; } = Color.white;

        public static void DrawWireCube(Vector3 center, Vector3 size) {
        }
    }
}
