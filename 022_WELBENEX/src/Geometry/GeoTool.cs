/*
 * Derives a unit normal for a loop by flattening all curve points into one list and summing
 * fan-triangle cross products anchored at the first point.
 */
using WELBENEX.Tools.DBC;
using System.Collections.Generic;

namespace WELBENEX.Geometry
{
    public static class GeoTool
    {
        public static Vector getNomVectorFromLoop(Loop _loop)
        {
            DBCCond.Require(_loop.getCount() >= 2, "Invalid loop");

            Vector toPostQuestionLooking = new Vector();

            List<Point> loopIterpoints = new List<Point>();

            foreach (Curve curve in _loop.curves)
            {
                foreach (Point point in curve.points)
                {
                    loopIterpoints.Add(point);
                }
            }

            Vector n = new Vector(0, 0, 0);
            Point a = loopIterpoints[0];
            Point b = loopIterpoints[1];
            // Square (0,0,0),(1,0,0),(1,1,0),(0,1,0): products (0,0,1)+(0,0,1)=(0,0,2), halved
            // (0,0,1), normalized (0,0,1); repeated shared endpoints add zero vectors.
            for (int j = 2; j < loopIterpoints.Count; ++j)
            {
                Point c = loopIterpoints[j];
                n.addition(new Vector(b - a).crossProduct(new Vector(c - a)));
                b = c;
            }
            n.rescal(0.5);

            return n.Normalize();
        }
    }
}
