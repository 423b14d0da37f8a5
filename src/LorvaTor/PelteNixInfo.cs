/*
 * One store row: a display name, a sprite and per-platform store ids.
 */
using System;
using UnityEngine;

namespace LorvaTor
{
    [Serializable]
    public class PelteNixInfo
    {
        public string Name;
        public Sprite Sprite;
        public string AndroidStoreId;
        public string iOSStoreId;
    }
}
