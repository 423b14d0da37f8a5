/*
 * Message box button flags combined with OR, as in the welcome screen's Yes | No, which is 8 | 16
 * = 24.
 */
using System;

namespace LorvaTor
{
    [Flags]
    public enum eMessageBoxButtons // Power of 2 to asign a number automatically when calling Or (|)
    {
        None = 1,
        All = 2,
        Ok = 4,
        Yes = 8,
        No = 16,
        Next = 32
    }
}
