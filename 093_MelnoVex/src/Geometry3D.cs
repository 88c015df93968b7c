using System;
using Vector3D = System.Windows.Media.Media3D.Vector3D;

namespace MelnoVex
{
    /// <summary>
    /// A point of the M–N interaction space (My, Mz, N) or of an isometric view.
    /// </summary>
    public class Point3D
    {
        private readonly double _x;
        private readonly double _y;
        private readonly double _z;

        public Point3D(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public double GetX() => _x;
        public double GetY() => _y;
        public double GetZ() => _z;

        public static Vector3D operator -(Point3D end, Point3D start) => new Vector3D(end._x - start._x, end._y - start._y, end._z - start._z);

        public static Point3D Add(Point3D point, Vector3D vector) => new Point3D(point._x + vector.X, point._y + vector.Y, point._z + vector.Z);

        public static implicit operator System.Windows.Media.Media3D.Point3D(Point3D point) => new System.Windows.Media.Media3D.Point3D(point._x, point._y, point._z);

        public static implicit operator Point3D(System.Windows.Media.Media3D.Point3D point) => new Point3D(point.X, point.Y, point.Z);
    }
}

namespace MelnoVex
{
    /// <summary>
    /// A 4×4 transformation of 3D points, row-vector convention: a point (x, y, z, 1) is
    /// multiplied from the left, the fourth row holds the offsets and the result is divided by w.
    /// </summary>
    public class Matrix3D
    {
        private readonly double[,] _m = new double[4, 4];

        public Matrix3D(double m11, double m12, double m13, double m14,
            double m21, double m22, double m23, double m24,
            double m31, double m32, double m33, double m34,
            double offsetX, double offsetY, double offsetZ, double m44)
        {
            double[] values = { m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, offsetX, offsetY, offsetZ, m44 };
            for (int i = 0; i < 16; i++)
            {
                _m[i / 4, i % 4] = values[i];
            }
        }

        public Point3D Transform(Point3D point)
        {
            double[] p = { point.GetX(), point.GetY(), point.GetZ(), 1.0 };
            var r = new double[4];
            for (int column = 0; column < 4; column++)
            {
                for (int row = 0; row < 4; row++)
                {
                    r[column] += p[row] * _m[row, column];
                }
            }

            double w = r[3] == 0.0 ? 1.0 : r[3];
            return new Point3D(r[0] / w, r[1] / w, r[2] / w);
        }
    }
}
