/*
 * Declares SoundManager with no members, so SoundManagerBase supplies all its behaviour.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using UnityEngine;

public class SoundManager : SoundManagerBase
{

}
