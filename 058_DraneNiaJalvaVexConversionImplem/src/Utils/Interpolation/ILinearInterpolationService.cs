using System;

namespace DraneNia.JalvaVex.Conversion.Implementation.Utils.Interpolation
{
    /// <summary>
    /// The contract of <see cref="LinearInterpolationService"/>.
    /// </summary>
    public interface ILinearInterpolationService
    {
        double LinearInterpolateRange(double x1, double x2, double inBetweenX, double y1, double y2);
    }
}
