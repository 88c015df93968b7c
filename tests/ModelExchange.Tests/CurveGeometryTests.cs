/*
 * Checks the geometry queries of line and arc curves: point count, segment count, the point at a
 * relative position and the end point. It also checks that a line with a single point is rejected
 * at construction.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;
using Xunit;

namespace ModelExchange.Tests
{
    public class CurveGeometryTests
    {
        /// <summary>
        /// The name is built from the coordinates, so Node(4, 0) is called "N40", which the
        /// end-node check below relies on.
        /// </summary>
        private static StructuralPointConnection Node(double x, double y) =>
            new StructuralPointConnection(Guid.NewGuid(), $"N{x}{y}", Length.FromMeters(x), Length.FromMeters(y), Length.Zero);

        [Fact]
        public void Line_and_arc_members_give_their_points_positions_and_segments()
        {
            var beam = new StructuralCurveMember
            {
                Name = "B1",
                Curves = new[] { new Curve<StructuralPointConnection>(CurveGeometricalShape.Line, new[] { Node(0, 0), Node(4, 0) }) }
            };
            var arcBeam = new StructuralCurveMember
            {
                Name = "B2",
                Curves = new[] { new Curve<StructuralPointConnection>(CurveGeometricalShape.Arc, new[] { Node(1, 0), Node(0, 1), Node(-1, 0) }) }
            };

            var line = beam.Curves[0];
            Assert.Equal(2, line.Points.Count);
            // A straight line between two points counts as one segment.
            Assert.Equal(1, line.GetSegmentCount());
            // Position 0.5 is halfway along the 4 m line, so X is 2 m.
            Assert.Equal(2, line.GetPointOnPosition(0.5).X.Meters, 9);
            Assert.Equal("N40", line.NodeEnd.Name);

            var arc = arcBeam.Curves[0];
            // The arc through three points is expected to report eight segments.
            Assert.Equal(8, arc.GetSegmentCount());
            // The arc runs from (1,0) through (0,1) to (-1,0), a half circle of radius 1. Halfway
            // along it is its top at (0,1).
            var top = arc.GetPointOnPosition(0.5);
            Assert.Equal(0, top.X.Meters, 9);
            Assert.Equal(1, top.Y.Meters, 9);
            Assert.Equal(-1, arc.End.X.Meters, 9);
            // A line needs two points, so a one-point curve must throw at construction.
            Assert.Throws<ArgumentException>(() => new Curve<StructuralPointConnection>(CurveGeometricalShape.Line, new[] { Node(0, 0) }));
        }
    }
}
