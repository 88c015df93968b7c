using System;

/// <summary>
/// The module globals of this mixed-mode assembly: the global offset that the primitive solids are shifted by
/// (set by Create_GeometryFunctions.SetDeltaValues) and the GLU import that the tessellators release their native
/// tessellator with.
/// </summary>
public static class Module1
{
    public static double wx;
    public static double wy;
    public static double wz;

    public static unsafe void gluDeleteTess(GLUtesselator* tess)
    {
        GLU.gluDeleteTess(tess);
    }
}
