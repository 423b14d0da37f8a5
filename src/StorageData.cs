/*
 * Serializable StorageData with no members of its own beyond StorageDataBase.
 */
using LorvaTor;
using System;
using UnityEngine;

[Serializable]
public class StorageData : StorageDataBase
{
}
