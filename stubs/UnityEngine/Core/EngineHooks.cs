// Stand-in for the Unity engine's player loop internals: hooks through which the other stand-in
// subsystems (physics, tweens, animators) run at their place in each frame.
namespace UnityEngine
{
    internal static class EngineHooks
    {
        internal static event System.Action FixedStep;
        internal static event System.Action Tick;
        internal static event System.Action Reset;

        internal static void RaiseFixedStep() { FixedStep?.Invoke(); }
        internal static void RaiseTick() { Tick?.Invoke(); }
        internal static void RaiseReset() { Reset?.Invoke(); }
    }
}
