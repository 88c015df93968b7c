using System;

namespace Equations4.ConcreteDLL.Utils
{
    /// <summary>Helpers of the concrete design library.</summary>
    public static class CHelpUtils
    {
        /// <summary>The area of a round bar of diameter D.</summary>
        public static double BarArea(double D) { return Math.PI * D * D / 4; }
    }
}
