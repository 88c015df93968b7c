/*
 * Checks Point and Vector arithmetic on the points (1,2,3) and (4,6,3): difference, ~ as length, !
 * as unit vector, * as cross product, | as dot product, and rotation about an axis.
 */
using Infrastructure.Geometry;
using UnitsNet;
using Xunit;

namespace Infrastructure.Tests.Geometry
{
    public class PointVectorTests
    {
        [Fact]
        public void PointsAndVectorsAddSubtractMultiplyAndRotate()
        {
            var a = new Point(1, 2, 3);
            var b = new Point(4, 6, 3);
            Vector ab = b - a;

            Assert.Equal(new Vector(3, 4, 0), ab);
            // (3,4,0) has length sqrt(9 + 16) = 5, compared to six decimal places.
            Assert.Equal(5, ~ab, 6);
            Assert.Equal(b, a + ab);
            Assert.Equal(a, b - ab);
            Assert.Equal(new Vector(0.6, 0.8, 0), !ab);
            Assert.Equal(new Vector(0, 0, 1), new Vector(1, 0, 0) * new Vector(0, 1, 0));
            // 1·3 + 2·1 + 3·2 = 11.
            Assert.Equal(11, new Vector(1, 2, 3) | new Vector(3, 1, 2), 6);
            Assert.Equal(new Vector(0, 1, 0), new Vector(1, 0, 0).Rotate(new Vector(0, 0, 2), Angle.FromDegrees(90)));
        }
    }
}
