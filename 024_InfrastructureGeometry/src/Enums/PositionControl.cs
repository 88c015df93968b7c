using System;

namespace Infrastructure.Geometry.Enums
{
    /// <summary>
    /// Whether Curve.GetPositionsByApproximation also returns the first (0) and the last (1) relative position besides
    /// the inner ones.
    /// </summary>
    [Flags]
    public enum PositionControl
    {
        None = 0,
        IncludeFirst = 1,
        IncludeLast = 2
    }
}
