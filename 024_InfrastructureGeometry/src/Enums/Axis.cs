/*
 * Names the three coordinate axes X, Y and Z.
 */
namespace Infrastructure.Geometry.Enums
{
    public enum Axis
    {
        X,
        Y,
        Z
    }
}
