/*
 * Axis flags; each axis uses a single bit and can be combined with OR.
 */
using System;

namespace ProGrids
{
    [Flags]
    public enum Axis
    {
        None = 0,
        X = 1,
        Y = 2,
        Z = 4,
        NegX = 8,
        NegY = 16,
        NegZ = 32
    }
}
