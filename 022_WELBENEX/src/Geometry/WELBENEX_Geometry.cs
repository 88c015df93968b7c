/*
 * Byte-coded choices for geometry input (coordinate form, coordinate system, origin, axis) plus
 * the int-backed Situation. Each enum's 0 member is its default value.
 */
namespace WELBENEX.Geometry
{
    public enum CoordinateDefinition : byte
    {
        Absolute = 0,
        Relative = 1
    }

    public enum CoordinateSystem : byte
    {
        GCS = 0,
        LCS = 1
    }

    public enum Origin : byte
    {
        FromStart = 0,
        FromEnd = 1
    }
    public enum Direction : byte
    {
        X = 0,
        Y = 1,
        Z = 2
    }

    public enum Situation : int
    {
        eGSUndef = 0,
        GSOutside = 1,
        eGSInside = 2,
    }
}
