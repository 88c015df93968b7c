/*
 * Describes a mesh triangle by the Ids of its three points and the Id of the component it belongs
 * to.
 */
namespace MelnoVex
{
    public class Triangle2D
    {
        public Triangle2D() { }

        /// <summary>
        /// Leaves ComponentId at 0; the parameterless constructor leaves all four Ids at 0.
        /// </summary>
        public Triangle2D(int point1Id, int point2Id, int point3Id)
        {
            Point1Id = point1Id;
            Point2Id = point2Id;
            Point3Id = point3Id;
        }

        public Triangle2D(int point1Id, int point2Id, int point3Id, int componentId)
        {
            Point1Id = point1Id;
            Point2Id = point2Id;
            Point3Id = point3Id;

            ComponentId = componentId;
        }


        public int Point1Id { get; set; }

        public int Point2Id { get; set; }

        public int Point3Id { get; set; }

        public int ComponentId { get; set; }
    }
}
