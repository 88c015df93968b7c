/*
 * Builds solid shapes in a Polyeder from flat polygons placed with a coordinate system. Rectangles
 * and squares produce four vertices plus one cap face, and AddThreeDRectangleFaces or
 * AddThreeDPyramidFaces then join those vertex indexes with side faces. Beams between two points
 * come from AddThreeDRectangle, which the square frame, circle and zigzag builders reuse through
 * AddThreeDRectangles. Shared corners collapse because AddVertex and AddFace return existing
 * indexes for equal points and faces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using Infrastructure.Geometry.Curves;
using UnitsNet;

namespace Infrastructure.Geometry
{
    /// <summary>
    /// These extensions take basic 2D and 3D shaped and create them in a given <see cref="Polyeder" />
    /// </summary>
    public static class PolyederExtensions
    {
        public static (int[] vertexIndexes, int faceIndex) AddOneDSquare(this Polyeder polyeder,
            CoordinateSystem coordinateSystem, Length size)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));

            return polyeder.AddOneDRectangle(coordinateSystem, size, size);
        }

        /// <summary>
        /// The corners lie at ±height on local x and ±width on local y, so the face measures
        /// 2·height by 2·width in local coordinates; callers wanting a width-by-height rectangle
        /// pass halves, as AddThreeDRectangle does. The corners run in order around the rectangle,
        /// which AddThreeDRectangleFaces depends on.
        /// </summary>
        public static (int[] vertexIndexes, int faceIndex) AddOneDRectangle(this Polyeder polyeder,
            CoordinateSystem coordinateSystem, Length width, Length height)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));

            var vectorPoints = new[]
            {
                new Vector(height.Meters, width.Meters, 0), new Vector(height.Meters, -width.Meters, 0),
                new Vector(-height.Meters, -width.Meters, 0), new Vector(-height.Meters, width.Meters, 0)
            };

            var polyederPoints = new List<int>();
            foreach (var vectorPoint in vectorPoints)
            {
                var point = coordinateSystem.Transform(vectorPoint);
                polyederPoints.Add(polyeder.AddVertex(point));
            }

            var faceIndex = polyeder.AddFace(polyederPoints);
            return (polyederPoints.ToArray(), faceIndex);
        }

        /// <summary>
        /// Expects the four corners of one end followed by the four of the other end, both in the
        /// same order; each side face joins corners i and i+1 of the first end with the matching
        /// pair of the second, wrapping 3 back to 0. The two end faces are not added here.
        /// </summary>
        public static void AddThreeDRectangleFaces(this Polyeder polyeder, IReadOnlyList<int> vertexIndexes)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasExactlyNElements(vertexIndexes, 8, nameof(vertexIndexes));

            polyeder.AddFace(new List<int>
            {
                vertexIndexes[0],
                vertexIndexes[1],
                vertexIndexes[5],
                vertexIndexes[4]
            });

            polyeder.AddFace(new List<int>
            {
                vertexIndexes[1],
                vertexIndexes[2],
                vertexIndexes[6],
                vertexIndexes[5]
            });

            polyeder.AddFace(new List<int>
            {
                vertexIndexes[2],
                vertexIndexes[3],
                vertexIndexes[7],
                vertexIndexes[6]
            });

            polyeder.AddFace(new List<int>
            {
                vertexIndexes[3],
                vertexIndexes[0],
                vertexIndexes[4],
                vertexIndexes[7]
            });
        }

        /// <summary>
        /// Expects four base corners in order around the base followed by the tip at position 4;
        /// only the four triangular sides are added, and the base face comes from the caller.
        /// </summary>
        public static void AddThreeDPyramidFaces(this Polyeder polyeder, IReadOnlyList<int> vertexIndexes)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            Guard.HasExactlyNElements(vertexIndexes, 5, nameof(vertexIndexes));

            polyeder.AddFace(new List<int>
            {
                vertexIndexes[0],
                vertexIndexes[1],
                vertexIndexes[4],
            });

            polyeder.AddFace(new List<int>
            {
                vertexIndexes[1],
                vertexIndexes[2],
                vertexIndexes[4],
            });

            polyeder.AddFace(new List<int>
            {
                vertexIndexes[2],
                vertexIndexes[3],
                vertexIndexes[4],
            });

            polyeder.AddFace(new List<int>
            {
                vertexIndexes[3],
                vertexIndexes[0],
                vertexIndexes[4],
            });
        }

        /// <summary>
        /// Approximates the cylinder with 32 sides: each end circle is sampled at angles 2π·k/32 in
        /// its own coordinate system, and each end origin becomes a center vertex that fans out
        /// into cap triangles.
        /// </summary>
        public static void AddThreeDCylinder(this Polyeder polyeder, CoordinateSystem start,
            CoordinateSystem end, Length radius)
        {
            var segments = 32;
            var mathNetRadius = radius.Meters;

            var startIndex = polyeder.AddVertex(start.Origin);
            var endIndex = polyeder.AddVertex(end.Origin);

            var startPoints = new List<Point>();
            var endPoints = new List<Point>();

            for (var segment = 0; segment < segments; segment++)
            {
                var angle = 2 * Math.PI * segment / segments;
                var x = mathNetRadius * Math.Cos(angle);
                var y = mathNetRadius * Math.Sin(angle);

                var point = new Vector(x, y, 0);
                startPoints.Add(start.Transform(point));
                endPoints.Add(end.Transform(point));
            }

            for (var segment = 0; segment < segments; segment++)
            {
                var firstSegment = segment;
                // The last segment wraps to point 0 so the ring closes; for segment 31, 31 + 1 -
                // 32 is 0, so secondSegment becomes 0.
                var secondSegment = Math.Abs(segment + 1 - segments) < 1E-6 ? 0 : segment + 1;

                // Repeated AddVertex calls for the same ring point return the index stored
                // earlier, so each ring point becomes a single vertex.
                var fromStart1 = polyeder.AddVertex(startPoints[firstSegment]);
                var fromStart2 = polyeder.AddVertex(startPoints[secondSegment]);

                polyeder.AddFace(new List<int>
                {
                    startIndex,
                    fromStart1,
                    fromStart2
                });

                var fromEnd1 = polyeder.AddVertex(endPoints[firstSegment]);
                var fromEnd2 = polyeder.AddVertex(endPoints[secondSegment]);

                // The end cap lists its ring points in the reverse order of the start cap, giving
                // it the opposite winding.
                polyeder.AddFace(new List<int>
                {
                    endIndex,
                    fromEnd2,
                    fromEnd1
                });

                // Two triangles per segment cover the quad between the rings, together spanning
                // fromStart1, fromStart2, fromEnd1 and fromEnd2.
                polyeder.AddFace(new List<int>
                {
                    fromStart2,
                    fromStart1,
                    fromEnd1
                });

                polyeder.AddFace(new List<int>
                {
                    fromEnd2,
                    fromStart2,
                    fromEnd1
                });
            }
        }

        /// <summary>
        /// Places a rectangle at each end of the line and joins them; the two AddOneDRectangle
        /// calls supply the end faces and AddThreeDRectangleFaces adds the four sides, giving six
        /// faces.
        /// </summary>
        public static void AddThreeDRectangle(this Polyeder polyeder, Line line, Length width,
            Length height,
            CoordinateSystemAdjustment coordinateSystemAdjustment = null)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(line, nameof(line));

            var first = line.GetCoordinateSystemOnRelativePosition(0, coordinateSystemAdjustment).SwapXYZ();
            var firstIndexes = polyeder.AddOneDRectangle(first, width / 2, height / 2);

            var second = line.GetCoordinateSystemOnRelativePosition(1, coordinateSystemAdjustment).SwapXYZ();
            var secondIndexes = polyeder.AddOneDRectangle(second, width / 2, height / 2);

            var allVertexIndexes = firstIndexes.vertexIndexes.Concat(secondIndexes.vertexIndexes).ToList();
            polyeder.AddThreeDRectangleFaces(allVertexIndexes);
        }

        public static void AddThreeDRectangle(this Polyeder polyeder, CoordinateSystem coordinateSystem,
            Length length,
            Length width, Length height)
        {
            // The line runs along local x from -length/2 to +length/2, so the box is centred on
            // the coordinate system's origin.
            var vector = new Vector(length / 2, Length.Zero, Length.Zero);
            var line = new Line(coordinateSystem.Transform(new Vector(-length / 2, Length.Zero, Length.Zero)),
                coordinateSystem.Transform(vector));
            polyeder.AddThreeDRectangle(line, width, height);
        }

        /// <summary>
        /// Draws a beam between each pair of neighbouring points, n - 1 beams for n points; the
        /// last loop pass takes a single point and is skipped. With shouldConnectLastWithFirst and
        /// more than two points, one extra beam runs from the last point back to the first.
        /// </summary>
        public static void AddThreeDRectangles(this Polyeder polyeder, Point[] points, Length width, Length height,
            bool shouldConnectLastWithFirst = false)
        {
            Guard.HasAtLeastNElements(points, 2, nameof(points), "At least 2 points must be provided");
            for (var pointIndex = 0; pointIndex < points.Length; pointIndex++)
            {
                var pointsToDraw = points.Skip(pointIndex).Take(2).ToArray();
                if (pointsToDraw.Length == 2)
                {
                    var line1 = new Line(pointsToDraw[0], pointsToDraw[1]);
                    polyeder.AddThreeDRectangle(line1, width, height);
                }
            }

            if (shouldConnectLastWithFirst && points.Length > 2)
            {
                var lineLast = new Line(points.Last(), points.First());
                polyeder.AddThreeDRectangle(lineLast, width, height);
            }
        }

        /// <summary>
        /// All three dimensions equal size, and the cube is centred on the coordinate system's
        /// origin.
        /// </summary>
        public static void AddThreeDCube(this Polyeder polyeder, CoordinateSystem coordinateSystem, Length size)
        {
            polyeder.AddThreeDRectangle(coordinateSystem, size, size, size);
        }

        /// <summary>
        /// Creates a Two Dimensional <see cref="Polyeder"/> in 3D space
        /// </summary>
        /// <param name="polyeder">The <see cref="Polyeder"/> to add</param>
        /// <param name="coordinateSystem">The <see cref="CoordinateSystem"/> where the <see cref="Polyeder"/> is located</param>
        /// <param name="size">The size of the square</param>
        /// <param name="thickness">The thickness of the polyeder</param>

        public static void AddThreeDSquare(this Polyeder polyeder, CoordinateSystem coordinateSystem, Length size,
            Length thickness)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));

            // Corners at ±size make a square whose side is 2·size in local coordinates; the result
            // is a closed frame of four beams of the given thickness, not a filled plate.
            var vectorPoints = new[]
            {
                new Vector(size.Meters, size.Meters, 0), new Vector(size.Meters, -size.Meters, 0),
                new Vector(-size.Meters, -size.Meters, 0), new Vector(-size.Meters, size.Meters, 0)
            };

            var polyederPoints = new List<Point>();
            foreach (var vectorPoint in vectorPoints)
            {
                var point = coordinateSystem.Transform(vectorPoint);
                polyederPoints.Add(point);
            }

            polyeder.AddThreeDRectangles(polyederPoints.ToArray(), thickness, thickness, true);
        }

        public static void AddThreeDPyramid(this Polyeder polyeder, CoordinateSystem coordinateSystem, Point tip,
            Length width)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));
            Guard.IsNotNull(tip, nameof(tip));

            // Passing width / 2 gives a base of side width, since AddOneDSquare places corners at
            // ± its size; the base face is added there and the sides by AddThreeDPyramidFaces.
            var pyramid = polyeder.AddOneDSquare(coordinateSystem, width / 2);
            var tipIndex = polyeder.AddVertex(tip);
            var allVertexIndexes = pyramid.vertexIndexes.Concat(new[] { tipIndex }).ToList();
            polyeder.AddThreeDPyramidFaces(allVertexIndexes);
        }

        public static IReadOnlyList<Point> AddThreeDCircle(this Polyeder polyeder, CoordinateSystem coordinateSystem,
            Length radius,
            Length thickness,
            double scale,
            double shiftPercentage = 0.0, double circumferenceDrawPercentage = 100,
            double zigzagOffset = 0.0,
            bool shouldBeClockwise = true)
        {
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));
            Guard.IsNotNull(polyeder, nameof(polyeder));

            // With a zigzag offset the circle is sampled at 32 points instead of 16.
            var circlePoints = 16;
            var hasZigzag = zigzagOffset > 0.0;
            if (hasZigzag)
            {
                circlePoints = 32;
            }

            // Percentages become radians at 0.02·π per percent, so 100 gives 2π and 50 gives π;
            // shift is converted the same way. Sample k sits at circumference·k/n + shift, so the
            // last sample stops one step short of the full sweep.
            var circumference = 0.02 * circumferenceDrawPercentage * Math.PI;
            var shift = 0.02 * shiftPercentage * Math.PI;

            var points = new List<Point>();
            for (var circlePoint = 0; circlePoint < circlePoints; circlePoint++)
            {
                var mathNetRadius = radius.Meters * scale;
                // The radius alternates because the offset's sign flips after each use: with
                // radius 1, scale 1 and offset 0.1 the samples get 1.1, 0.9, 1.1 and so on.
                if (hasZigzag)
                {
                    mathNetRadius *= 1 + zigzagOffset;
                    zigzagOffset = -zigzagOffset;
                }

                var angle = circumference * circlePoint / circlePoints + shift;
                // Clockwise order mirrors each angle to 2π minus it, reversing the direction of
                // travel around the circle.
                if (shouldBeClockwise)
                {
                    angle = 2 * Math.PI - angle;
                }

                var x = Math.Cos(angle) * mathNetRadius;
                var y = Math.Sin(angle) * mathNetRadius;

                var point = new Vector(x, y, 0);
                var transformedPoint = coordinateSystem.Transform(point);
                points.Add(transformedPoint);
            }

            // The chain of beams is closed only when exactly 100 percent is drawn; the returned
            // list holds the sampled, transformed positions.
            AddThreeDRectangles(polyeder, points.ToArray(), thickness, thickness,
                circumferenceDrawPercentage.Equals(100));

            return points.AsReadOnly();
        }

        public static void AddThreeDZigZag(this Polyeder polyeder, CoordinateSystem coordinateSystem,
            Length length,
            Length width, Length thickness)
        {
            var points = new List<Point>();
            // Eleven points for positions -5 to 5 along local z, spaced length/11 apart; even
            // positions sit at +width on local y and odd ones at -width (-5 & 1 is 1 in two's
            // complement), so the path switches side each step and yields ten beams.
            for (var zigZagPosition = -5; zigZagPosition <= 5; zigZagPosition++)
            {
                var zigZagMultiplier = (zigZagPosition & 1) == 0
                    ? width
                    : -width;
                var point = new Vector(Length.Zero,
                    zigZagMultiplier,
                    zigZagPosition * length / 11);
                points.Add(coordinateSystem.Transform(point));
            }

            polyeder.AddThreeDRectangles(points.ToArray(), thickness, thickness);
        }
    }
}
