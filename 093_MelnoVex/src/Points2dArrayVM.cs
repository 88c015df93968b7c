/*
 * Point list with an ID, plus closure, bounding-box and polyline-length queries that are computed
 * again on each read.
 */
using System.Linq;
using System.Collections.Generic;

namespace MelnoVex
{
    public class Points2dArrayVM : List<Point2D>
    {
        public Points2dArrayVM():base()
        {
            // The parameterless constructor sets ID to -1, while the copying constructor defaults
            // it to 0.
            ID = -1;
        }
        public Points2dArrayVM(IEnumerable<Point2D> points, int id = 0) :base(points)
        {
            ID = id;
        }
        public int ID { get; set; }

        public bool IsClosed
        {
            get 
            {
                // Needs at least three points and a last point within 1e-6 of the first.
                return Count > 2 && Numeric.IsZero(this[0].GetDistanceToPoint(this[Count - 1]), 1e-06); 
            }
        }

        public Point2D LeftBottomPoint
        {
            get
            { 
                // Gives a bounding-box corner, not necessarily a vertex: (0,5) and (3,1) give
                // (0,1). An empty list makes Min throw.
                return new Point2D(this.Min(c => c.X), this.Min(c => c.Y)); 
            }
        }

        public Point2D RightTopPoint
        {
            get 
            {
                return new Point2D(this.Max(c => c.X), this.Max(c => c.Y)); 
            }
        }

        public double Length
        {
            get 
            { 
                var length = 0.0;
                // Sums consecutive segments only, so (0,0),(3,4),(3,0) gives 5+4=9. No closing
                // segment is added unless the last point repeats the first.
                for (var i = 1; i < Count; i++)
                {
                    length += System.Math.Sqrt(System.Math.Pow(this[i].X - this[i-1].X, 2.0) + System.Math.Pow(this[i].Y - this[i-1].Y, 2.0));
                }
                return length;
            }
        }

    }
}
