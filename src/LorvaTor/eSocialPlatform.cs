/*
 * Serializable social platform choice: Facebook, Google Play or Game Center.
 */
using System;

namespace LorvaTor
{
    [Serializable]
    public enum eSocialPlatform
    {
        Facebook,
        GooglePlay,
        GameCenter
    }
}
