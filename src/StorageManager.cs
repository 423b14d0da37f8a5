/*
 * Declares StorageManager with no members, so StorageManagerBase supplies all its behaviour.
 */
using LorvaTor;
using UnityEngine;

public class StorageManager : StorageManagerBase
{
}
