/*
 * Wraps Unity logging so every call, arguments included, is compiled out unless ENABLE_LOGS is
 * defined.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class Logger
{
    [Conditional("ENABLE_LOGS")]
    public static void DebugLog(string i_LogMsg)
    {
        Debug.Log(i_LogMsg);
    }

    [Conditional("ENABLE_LOGS")]
    public static void DebugError(string i_LogMsg)
    {
        Debug.LogError(i_LogMsg);
    }
}
