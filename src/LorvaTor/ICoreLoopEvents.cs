/*
 * Callbacks for the awake, start, end, per-frame update and fixed-step update stages.
 */
namespace LorvaTor
{
    public interface ICoreLoopEvents
    {
        void OnCoreLoop_Awake();

        void OnCoreLoop_Start();

        void OnCoreLoop_End();

        void OnCoreLoop_Update();

        void OnCoreLoop_FixedUpdate();
    }
}
