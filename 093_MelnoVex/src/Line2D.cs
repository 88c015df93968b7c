/*
 * Segment given by two endpoint references, stored as passed without copying them.
 */
namespace MelnoVex
{
    public class Line2D
    {
        public Line2D(Point2D point1, Point2D point2)
        {
            Point1 = point1;
            Point2 = point2;
        }
        public Point2D Point1 { get; set; }
        public Point2D Point2 { get; set; }
    }
}
