using System;
using MelnoVex;

namespace IxveTix
{
    public static class Extensions
    {
        /// <summary>
        /// Each coordinate is compared on its own with a strict less-than. Points exactly the
        /// tolerance apart are not equal, and the test is not Euclidean distance.
        /// </summary>
        public static bool IsEqual(this Point2D point, Point2D p, double tolerance = 0.001)
        {
            return (Math.Abs(p.X - point.X) < tolerance
                    && Math.Abs(p.Y - point.Y) < tolerance);
        }
    }
}
