/*
 * Declares GameRemoteSettings with no members, so GameRemoteSettingsBase supplies all its
 * behaviour.
 */
using LorvaTor;
using UnityEngine;

public class GameRemoteSettings : GameRemoteSettingsBase
{
}
