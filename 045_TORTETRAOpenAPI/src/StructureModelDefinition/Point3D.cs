/*
 * COM-visible holder of three doubles X, Y and Z; the empty constructor leaves all three at zero.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("9C74B5B1-EF1F-4E98-B422-61A74E768C73")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Point3D
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3D() { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
