/*
 * The framework's analytics entry point, sending every event to GameAnalytics: LogEvent as a
 * design event "category:action:label" with its value, LogEventCritical as a critical error event,
 * and the level start, complete and fail as progression events named after the level. The level
 * methods are called directly (through Mediator) and are not ILevelEvents listeners, so a level
 * is reported once.
 */
using GameAnalyticsSDK;

namespace LorvaTor
{
    public class AnalyticsManagerBase : LifeCycleAttacher
    {
        #region Events
        public void LogEvent(string i_Category, string i_Action, string i_Label, long i_Value)
        {
            GameAnalytics.NewDesignEvent($"{i_Category}:{i_Action}:{i_Label}", i_Value);
        }

        public void LogEventCritical(string i_Message)
        {
            GameAnalytics.NewErrorEvent(GAErrorSeverity.Critical, i_Message);
        }
        #endregion

        #region Level
        public void OnLevel_Start(LevelData i_LevelData)
        {
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, getLevelName(i_LevelData));
        }

        public void OnLevel_Complete(LevelData i_LevelData)
        {
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, getLevelName(i_LevelData));
        }

        public void OnLevel_Fail(LevelData i_LevelData)
        {
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, getLevelName(i_LevelData));
        }

        private static string getLevelName(LevelData i_LevelData)
        {
            return (i_LevelData != null && !string.IsNullOrEmpty(i_LevelData.Name)) ? i_LevelData.Name : "None";
        }
        #endregion
    }
}
