/*
 * Empty serializable class with no fields or methods of its own.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class ManagersLocal
{
}
