/*
 * Declares InputManager with no members, so InputManagerBase supplies all its behaviour.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputManager : InputManagerBase
{

}
