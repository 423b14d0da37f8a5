/*
 * Serializable language choice numbered from 1: English 1, Spanish 2, German 3.
 */
using System;

namespace LorvaTor
{
    [Serializable]
    public enum Language
    {
        English = 1,
        Spanish,
        German,
    }
}
