/*
 * Declares MenuManager with no members, so MenuManagerBase supplies all its behaviour.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MenuManagerBase
{

}
