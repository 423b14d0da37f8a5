/*
 * Declares iAPManager with no members, so iAPManagerBase supplies all its behaviour.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

public class iAPManager : iAPManagerBase
{

}
