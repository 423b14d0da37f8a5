/*
 * Declares AdsMediationManager with no members, so AdsMediationManagerBase supplies all its
 * behaviour.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.Events;

public class AdsMediationManager : AdsMediationManagerBase
{

}
