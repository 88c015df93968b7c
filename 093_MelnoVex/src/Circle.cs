/*
 * Holds a center point and a diameter, set once by the constructor.
 */
namespace MelnoVex
{
	public class Circle
	{
		public Circle(Point2D centrePoint, double diameter)
		{
			CentrePoint = centrePoint;
			Diameter = diameter;
		}

		public Point2D CentrePoint { get; private set; }
		public double Diameter { get; private set; }
	}
}
