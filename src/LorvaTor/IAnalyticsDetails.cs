/*
 * Read-only strings describing game launches, scores and sessions.
 */
namespace LorvaTor
{
    public interface IAnalyticsDetails
    {
        string m_GameLaunchDetails { get; }

        string m_ScoreDetails { get; }

        string m_SessionDetails { get; }
    }
}
