/*
 * Declares PoolManager with no members, so PoolManagerBase supplies all its behaviour.
 */
using LorvaTor;
using UnityEngine;

public class PoolManager : PoolManagerBase
{

}
