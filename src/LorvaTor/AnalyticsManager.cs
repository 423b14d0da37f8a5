/*
 * Adds nothing to AnalyticsManagerBase except setting its execution order to -1700.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

namespace LorvaTor
{
    [ExecutionOrder(-1700)]
    public class AnalyticsManager : AnalyticsManagerBase
    {

    }
}
