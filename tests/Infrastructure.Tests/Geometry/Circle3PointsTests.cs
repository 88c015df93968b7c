/*
 * Checks Circle3Points on the unit circle through (1,0,0), (0,1,0) and (-1,0,0): its centre and
 * closure, its point tests, and cutting by relative position.
 */
using System;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using Xunit;

namespace Infrastructure.Tests.Geometry
{
    public class Circle3PointsTests
    {
        private readonly Circle3Points circle = new Circle3Points(new[] { new Point(1, 0, 0), new Point(0, 1, 0), new Point(-1, 0, 0) });

        [Fact]
        public void CircleEndsWhereItBeginsAndHoldsItsPoints()
        {
            Assert.Equal(new Point(1, 0, 0), circle.End);
            Assert.Equal(new Point(0, 0, 0), circle.Center);
            Assert.True(circle.IsPointOn(new Point(0, -1, 0)));
            // The point (0.5, 0.5) lies about 0.707 from the centre, inside the circle.
            Assert.False(circle.IsPointOn(new Point(0.5, 0.5, 0)));
            Assert.False(circle.IsPointOn(new Point(0, 0, 1)));
            Assert.False(circle.IsPointOn(new Point(0, 0, -1)));
        }

        [Fact]
        public void RelativePositionsRunAroundTheCircleAndCutArcsOfIt()
        {
            // A quarter of the full turn, starting at (1,0,0) and heading towards (0,1,0), lands
            // on (0,1,0).
            Assert.Equal(new Point(0, 1, 0), circle.GetPointOnPosition(0.25));

            var half = (CircularBase)circle.GetRelativePart(0, 0.5);
            Assert.Equal(new Point(-1, 0, 0), half.End);
            Assert.Equal(Math.PI, half.CenterAngle, 6);
            Assert.True(half.IsPointOn(new Point(0, 1, 0)));
            Assert.False(half.IsPointOn(new Point(0, -1, 0)));

            // Bounds of 1 and 0 give back a Circle3Points rather than an arc, and an end of 1.5 is
            // out of range.
            Assert.IsType<Circle3Points>(circle.GetRelativePart(1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => circle.GetRelativePart(0, 1.5));
        }
    }
}
