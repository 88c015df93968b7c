/*
 * One diagram held as a growable list of points, each added from a my, mz, n triple.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class DiagramVM
    {
        public List<Point3D> Points { get; } = new List<Point3D>();

        public void AddPoint(double my, double mz, double n)
        {
            this.Points.Add(new Point3D(my, mz, n));
        }
    }
}
