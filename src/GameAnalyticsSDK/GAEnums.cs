/*
 * Enumerations passed as event arguments to GameAnalytics: error severity, gender for a custom
 * dimension, progression status, and resource flow direction. Undefined is always the default
 * value 0.
 */
namespace GameAnalyticsSDK
{
    /// <summary>
    /// Severity types used with GameAnalytics.NewErrorEvent()
    /// </summary>
    public enum GAErrorSeverity
    {
        Undefined,
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }

    /// <summary>
    /// Gender types used with GameAnalytics.SetCustomDimension02()
    /// </summary>
    public enum GAGender
    {
        Undefined,
        male,
        female
    }

    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }

    /// <summary>
    /// Source marks resources gained and Sink marks resources spent.
    /// </summary>
    public enum GAResourceFlowType
    {
        Undefined,
        Source,
        Sink,
    }
}
