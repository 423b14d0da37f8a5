/*
 * Units of length for snap values; Meter is the default value 0.
 */
namespace ProGrids
{
    public enum SnapUnit
    {
        Meter,
        Centimeter,
        Millimeter,
        Inch,
        Foot,
        Yard,
        Parsec
    }
}
