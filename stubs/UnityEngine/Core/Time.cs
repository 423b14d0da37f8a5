// Stand-in for Unity's UnityEngine.Time: simulated time advanced by EngineLoop, a fixed 1/60 s a
// frame; timeScale scales deltaTime, not unscaledDeltaTime.
namespace UnityEngine
{
    public static class Time
    {
        internal static bool s_InFixedStep;
        static float s_TimeScale = 1f;

        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0f ? 0f : value; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float unscaledDeltaTime { get; private set; }
        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : unscaledDeltaTime * s_TimeScale; } }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame()
        {
            frameCount++;
            unscaledDeltaTime = EngineLoop.FrameTime;
            unscaledTime += unscaledDeltaTime;
            time += deltaTime;
        }

        /// <summary>
        /// Unity gives scripts no way to reset its clock. This internal reset puts every value back
        /// to its start, with timeScale 1 and Unity's default fixedDeltaTime of 0.02.
        /// </summary>
        internal static void ResetTime()
        {
            s_TimeScale = 1f;
            fixedDeltaTime = 0.02f;
            unscaledDeltaTime = 0f;
            time = unscaledTime = 0f;
            frameCount = 0;
            s_InFixedStep = false;
        }
    }
}
