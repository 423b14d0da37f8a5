/*
 * Game states from Idle through Playing and Paused to GameOver and Finished.
 */
namespace LorvaTor
{
    public enum eGameState
    {
        Idle,
        Playing,
        Paused,
        QuitMenuOpened,
        GamePreOver,
        GameOver,
        Finished,
    }
}
