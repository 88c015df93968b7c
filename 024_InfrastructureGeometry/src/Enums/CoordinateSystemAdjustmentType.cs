namespace Infrastructure.Geometry.Enums
{
    /// <summary>
    /// How CoordinateSystem.ChangeOrientation reads the X, Y and Z of a CoordinateSystemAdjustment: as a direction
    /// (ByVector) or as a target point (ByPoint) for the named axis. None keeps the axes and only applies the rotation.
    /// </summary>
    public enum CoordinateSystemAdjustmentType
    {
        None,
        XByVector,
        YByVector,
        ZByVector,
        YByPoint,
        ZByPoint,
        TiltOfVectorDefinedByPoint
    }
}
