/*
 * Interpolates linearly from the x2 end: x1=0, x2=10, x=4, y1=0, y2=10 gives 10 + (−10/10)·6 = 4.
 */
using System;

namespace DraneNia.JalvaVex.Conversion.Implementation.Utils.Interpolation;

public sealed class LinearInterpolationService : ILinearInterpolationService
{
    public double LinearInterpolateRange(double x1, double x2, double inBetweenX, double y1, double y2)
    {
        return y2 + (y1 - y2) / Math.Abs(x2 - x1) * Math.Abs(x2 - inBetweenX);
    }
}
