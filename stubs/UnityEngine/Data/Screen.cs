// Stand-in for Unity's UnityEngine.Screen, plain: the screen size in pixels. Settable here (Unity's are
// read-only) so a test or the start program can choose it; defaults to a 1080x1920 portrait phone.
namespace UnityEngine {
    public static class Screen {
        private const int DefaultWidth = 1080;
        private const int DefaultHeight = 1920;

        static Screen() {
            EngineHooks.Reset += () => {
                width = DefaultWidth;
                height = DefaultHeight;
            };
        }

        public static int width { get; set; } = DefaultWidth;
        public static int height { get; set; } = DefaultHeight;
    }
}
