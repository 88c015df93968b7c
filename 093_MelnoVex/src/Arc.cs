/*
 * Holds an arc as a center point plus start and end vectors; after construction only SwapVectors
 * changes it, by exchanging the two vectors.
 */
using System.Windows;
namespace MelnoVex
{
	public class Arc
	{
		public Arc(Point2D centerPoint, Vector startVector, Vector endVector)
		{
			CenterPoint = centerPoint;
			StartVector = startVector;
			EndVector = endVector;
		}

		public Point2D CenterPoint { get; private set; }
		public Vector StartVector { get; private set; }
		public Vector EndVector { get; private set; }

		public void SwapVectors()
		{
			Vector tmpVector = StartVector;
			Vector tmpVector2 = EndVector;
			EndVector = tmpVector;
			StartVector = tmpVector2;
		}
	}
}
