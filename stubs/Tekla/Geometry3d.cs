// Stand-in for the Tekla Structures Open API (Tekla.Structures.Geometry3d): a plain point in the host's model
// coordinates (mm). Only the members that the Tekla link calls.
namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
