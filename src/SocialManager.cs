/*
 * Declares SocialManager with no members, so SocialManagerBase supplies all its behaviour.
 */
using LorvaTor;
using UnityEngine;

public class SocialManager : SocialManagerBase
{

}
