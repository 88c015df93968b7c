using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    /// <summary>Cuts the outline of a free load at a vertical line x = split, carrying the load values linearly onto the new vertices.</summary>
    public static class Splitter
    {
        /// <summary>A vertex of a load outline with the load value at it.</summary>
        public class PointVal
        {
            public double X { get; }
            public double Y { get; }
            public double Value { get; }

            public PointVal(double x, double y, double value)
            {
                X = x;
                Y = y;
                Value = value;
            }
        }

        private static PointVal Cut(PointVal a, PointVal b, double split)
        {
            double t = (split - a.X) / (b.X - a.X);
            return new PointVal(split, a.Y + t * (b.Y - a.Y), a.Value + t * (b.Value - a.Value));
        }

        /// <summary>The pieces of the polyline on either side of the line, each ending on the line where it was cut.</summary>
        public static List<List<PointVal>> SplitPolyline(List<PointVal> points, double split)
        {
            var pieces = new List<List<PointVal>>();
            if (points.Count == 0) return pieces;
            var current = new List<PointVal> { points[0] };
            for (int i = 1; i < points.Count; i++)
            {
                PointVal a = points[i - 1], b = points[i];
                if ((a.X > split) != (b.X > split) && a.X != split && b.X != split)
                {
                    var c = Cut(a, b, split);
                    current.Add(c);
                    pieces.Add(current);
                    current = new List<PointVal> { c };
                }
                current.Add(b);
            }
            pieces.Add(current);
            return pieces;
        }

        /// <summary>The polygon clipped to the half-plane x ≤ split and to x ≥ split (empty parts left out).</summary>
        public static List<List<PointVal>> SplitPolygon(List<PointVal> points, double split)
        {
            var result = new List<List<PointVal>>();
            foreach (bool left in new[] { true, false })
            {
                bool Inside(PointVal p) => left ? p.X <= split : p.X >= split;
                var clipped = new List<PointVal>();
                for (int i = 0; i < points.Count; i++)
                {
                    PointVal a = points[i], b = points[(i + 1) % points.Count];
                    if (Inside(a)) clipped.Add(a);
                    if (Inside(a) != Inside(b)) clipped.Add(Cut(a, b, split));
                }
                if (clipped.Count >= 3 && clipped.Any(p => p.X != split))
                    result.Add(clipped);
            }
            return result;
        }
    }
}
