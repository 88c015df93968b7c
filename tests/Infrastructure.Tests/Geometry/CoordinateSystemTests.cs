/*
 * Checks how CoordinateSystem is built from axes, from two points, from a direction or from an
 * adjustment, by transforming local vectors into global points.
 */
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using Infrastructure.Geometry.Enums;
using UnitsNet;
using Xunit;

namespace Infrastructure.Tests.Geometry
{
    public class CoordinateSystemTests
    {
        [Fact]
        public void SystemFromAxesTransformsALocalVectorToAGlobalPoint()
        {
            var system = new CoordinateSystem(new Point(1, 1, 0), new Vector(0, 1, 0), new Vector(-1, 0, 0), new Vector(0, 0, 1));

            // Origin + 2X + 2Y + 1Z = (1,1,0) + (0,2,0) + (-2,0,0) + (0,0,1) = (-1,3,1).
            Assert.Equal(new Point(-1, 3, 1), system.Transform(new Vector(2, 2, 1)));
        }

        [Fact]
        public void SystemFromTwoPointsRunsAlongThemFromTheRelativePosition()
        {
            var line = new Line(new Point(0, 0, 0), new Point(0, 4, 0));

            // At 0.5 the origin is (0,2,0) and X is (0,1,0); the result (-1,3,1) shows that Y =
            // (-1,0,0) and Z is global Z.
            Assert.Equal(new Point(-1, 3, 1), line.GetCoordinateSystemOnRelativePosition(0.5).Transform(new Vector(1, 1, 1)));
        }

        [Theory]
        [InlineData(0, 4, 0, -2, 1, 3)]
        [InlineData(0, 0, 5, -3, 2, 1)]
        [InlineData(0, 0, 0, 1, 2, 3)]
        public void SystemFromADirectionTakesGlobalZOrForAVerticalOneGlobalY(double x, double y, double z, double tx, double ty, double tz)
        {
            // For (0,4,0), X = (0,1,0), Z = (0,0,1) and Y = (-1,0,0), so (1,2,3) goes to (-2,1,3).
            // For the vertical (0,0,5), Y is global Y and Z = (-1,0,0). A zero direction keeps the
            // global axes.
            var system = new CoordinateSystem(new Point(0, 0, 0), new Vector(x, y, z));

            Assert.Equal(new Point(tx, ty, tz), system.Transform(new Vector(1, 2, 3)));
        }

        [Theory]
        [InlineData(CoordinateSystemAdjustmentType.None, 0, 0, 0, 90, 0, 0, 1, 0, -1, 0)]
        [InlineData(CoordinateSystemAdjustmentType.YByVector, 0, 1, 1, 0, 0, 0.7071, 0.7071, 0, -0.7071, 0.7071)]
        [InlineData(CoordinateSystemAdjustmentType.YByPoint, 3, 1, 2, 0, 0, 0.7071, 0.7071, 0, -0.7071, 0.7071)]
        [InlineData(CoordinateSystemAdjustmentType.ZByVector, 0, 1, 1, 0, 0, 0.7071, -0.7071, 0, 0.7071, 0.7071)]
        [InlineData(CoordinateSystemAdjustmentType.ZByPoint, 3, 1, 2, 0, 0, 0.7071, -0.7071, 0, 0.7071, 0.7071)]
        [InlineData(CoordinateSystemAdjustmentType.XByVector, 0, 1, 1, 0, 0, 1, 0, 0, 0, 1)]
        [InlineData(CoordinateSystemAdjustmentType.TiltOfVectorDefinedByPoint, 3, 1, 2, 0, 0, 1, 0, 0, 0, 1)]
        public void EachAdjustmentTypeReorientsTheAxes(CoordinateSystemAdjustmentType type, double x, double y, double z, double rotation,
            double yx, double yy, double yz, double zx, double zy, double zz)
        {
            // YByPoint and ZByPoint get (3,1,1) from (3,1,2) minus the origin (0,0,1); without its
            // X part, that is the same (0,1,1) the vector cases use.
            var adjustment = new CoordinateSystemAdjustment(type, Length.FromMeters(x), Length.FromMeters(y), Length.FromMeters(z), Angle.FromDegrees(rotation));

            CoordinateSystem adjusted = new CoordinateSystem(new Point(0, 0, 1)).ChangeOrientation(new Vector(1, 0, 0), adjustment);

            // X stays (1,0,0) in every case. None with 90 degrees turns Y to (0,0,1), while
            // XByVector and TiltOfVectorDefinedByPoint leave Y and Z at global Y and Z here.
            Assert.Equal(new Vector(1, 0, 0), adjusted.X);
            Assert.Equal(new Vector(yx, yy, yz), adjusted.Y);
            Assert.Equal(new Vector(zx, zy, zz), adjusted.Z);
            Assert.Equal(new Point(0, 0, 1), adjusted.Origin);
        }
    }
}
