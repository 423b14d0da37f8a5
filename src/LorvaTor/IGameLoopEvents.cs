/*
 * Callbacks for game flow: mode choice, start, reset, pause, unpause, continue, and the pre-over
 * and over steps.
 */
namespace LorvaTor
{
    public interface IGameLoopEvents
    {
        void OnGame_ModeSelection(eGameMode i_GameMode);

        void OnGame_Start();

        void OnGame_Reset();

        void OnGame_Pause();

        void OnGame_UnPause();

        void OnGame_Continue();

        void OnGame_OnGamePreOver();

        void OnGame_OnGameOver();
    }
}
