/*
 * Derives anchor points of a WPF Rect: the center, the middle of each edge and the longer side.
 * For Rect(0, 0, 10, 20), GetCenter gives (5, 10), GetLeftCenter gives (0, 10) and GetRightCenter
 * gives (10, 10).
 */
using System;
using System.Windows;

namespace PrideLor.Extensions
{
    public static class XEP_RectExtensions
    {
        public static Point GetCenter(this Rect bounds)
        {
            var centerX = (bounds.Right + bounds.Left);
            centerX /= 2;
            var centerY = (bounds.Top + bounds.Bottom);
            centerY /= 2;
            var center = new Point(centerX, centerY);
            return center;
        }

        /// <summary>
        /// The Y comes from the Top edge, which has the smaller Y value: Rect(0, 0, 10, 20) gives
        /// (5, 0).
        /// </summary>
        public static Point GetBottomCenter(this Rect bounds)
        {
            var centerX = (bounds.TopRight.X + bounds.TopLeft.X) / 2;

            var point = new Point(centerX, bounds.TopRight.Y);
            return point;
        }

        /// <summary>
        /// The Y comes from the Bottom edge, which has the larger Y value: Rect(0, 0, 10, 20) gives
        /// (5, 20).
        /// </summary>
        public static Point GetTopCenter(this Rect bounds)
        {
            var centerX = (bounds.BottomRight.X + bounds.BottomLeft.X) / 2;

            var point = new Point(centerX, bounds.BottomRight.Y);
            return point;
        }

        public static Point GetLeftCenter(this Rect bounds)
        {
            var centerY = (bounds.BottomLeft.Y + bounds.TopLeft.Y) / 2;

            var point = new Point(bounds.BottomLeft.X, centerY);
            return point;
        }

        public static Point GetRightCenter(this Rect bounds)
        {
            var centerY = (bounds.BottomRight.Y + bounds.TopRight.Y) / 2;

            var point = new Point(bounds.BottomRight.X, centerY);
            return point;
        }

        /// <summary>
        /// For Rect(0, 0, 10, 20) this is 20.
        /// </summary>
        public static double GetMaxBound(this Rect bounds)
        {
            var maxValue = System.Math.Max(bounds.Width, bounds.Height);

            return maxValue;
        }
    }
}
