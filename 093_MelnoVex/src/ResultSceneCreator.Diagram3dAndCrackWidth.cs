/*
 * Draws the background grid for a two-axis diagram, projects 3D points into 2D, writes a capacity
 * interaction surface to a binary STL file, and builds the SVG images for crack-width results.
 * PresentGrid and the Transform overloads rely on the shared fields addAxisLine, variables and
 * matrix3D. Create3dDiagram first finds the largest coordinates to normalise the surface, then
 * builds per-diagram vertex lists, and only then resolves triangles that index into them. Marker
 * boxes and bars are added after that, each tagged with an StlAttribute. The crack-width methods
 * run CrackWidthStressStrainVoronoiPresentation first, because it fills the background scene list
 * that the response image or neutral-line scene is composed over.
 */
using MelnoVex.Results;
using QuantumConcepts.Formats.StereoLithography;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Media.Media3D;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        /// <summary>
        /// Draws dashed major grid lines every delta and, when the range is small compared with
        /// delta, minor lines at half steps, each with a value label. It does this outward from
        /// zero in both directions along M and then along N; the zero lines themselves are not
        /// drawn here. Each line runs addAxisLine past the opposite axis range.
        /// </summary>
        private void PresentGrid(SvgScene scene, double maxM, double minM, double maxN, double minN, double scaleM, double scaleN)
        {
            // The step is the smallest power of ten, at least 10, that leaves no more than ten
            // steps on the larger side. Example: for number 350, 350/10 = 35 > 10 gives delta 100,
            // and 3.5 stops the loop. A zero range keeps delta at 10.
            double number = Math.Max(Math.Abs(maxM), Math.Abs(minM));
            double delta = 10;
            while (Numeric.IsMore(number / delta, 10))
            {
                delta *= 10;
            }

            // With fewer than five major steps on the larger side, half-step minor lines are
            // added. Continuing the example, 3.5 < 5, so minor lines at 50, 150, 250 appear.
            bool isMinor = Numeric.IsLess(number / delta, 5);
            Color color = Color.DarkGray;
            double m = delta;
            // The dash arrays are passed unchanged to every line of their kind, so all major lines
            // share one pattern and all minor lines share another.
            var lineDashArray = new List<double> { 0.01 };
            var minorLineDashArray = new List<double> { 0.005 };

            // Bounds are compared in scaled coordinates, and the last major line may lie up to
            // addAxisLine beyond maxM.
            while (Numeric.IsLessOrEqual(m * scaleM, maxM * scaleM + addAxisLine))
            {
                scene.CreateLine(
                    new Point2D(m * scaleM, maxN * scaleN - addAxisLine),
                    new Point2D(m * scaleM, minN * scaleN + addAxisLine),
                    new SvgClassSettingsLine(ClassValue.gridLines, color, 0.5f, lineDashArray));

                // The minor line sits half a step back toward zero from the current major line.
                // This way the gap between zero and the first major line is also split.
                if (isMinor)
                {
                    scene.CreateLine(
                        new Point2D((m - delta / 2) * scaleM, maxN * scaleN - addAxisLine),
                        new Point2D((m - delta / 2) * scaleM, minN * scaleN + addAxisLine),
                        new SvgClassSettingsLine(ClassValue.gridLinesMinor, color, 0.5f, minorLineDashArray));
                }

                // The label shows the unscaled value m, formatted through the elevation variable.
                // It is placed on the N = 0 line and rotated by -90.
                var svgText = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.vDocumentCoordinateSystemElevation), m), EPresentedStrings.Value);
                scene.CreateISvgText(svgText, new Point2D(m * scaleM, 0), new TextProperties(new SvgClassSettingsText(ClassValue.gridLabels, 0.15f, Color.Black), SvgCustomText.ETextAlignments.Top, false, 0, -90)).SetColor(color);

                m += delta;
            }

            // The loop ends once m is past the range, but the half step before it can still fit.
            // Example: maxM 350 with delta 100 exits at m = 400, and 350 is still inside, so one
            // more minor line is drawn. The explicit 1E-6 tolerance lets a value that lands
            // exactly on the bound pass.
            if (isMinor && Numeric.IsLessOrEqual((m - delta / 2) * scaleM, maxM * scaleM + addAxisLine, 1E-6))
            {
                scene.CreateLine(
                    new Point2D((m - delta / 2) * scaleM, maxN * scaleN - addAxisLine),
                    new Point2D((m - delta / 2) * scaleM, minN * scaleN + addAxisLine),
                    new SvgClassSettingsLine(ClassValue.gridLinesMinor, color, 0.5f, minorLineDashArray));
            }

            // The negative side mirrors the positive one: it starts at -delta, moves down by
            // delta, and puts minor lines half a step toward zero.
            m = -delta;
            // The loop continues while the scaled position has not passed minM*scaleM -
            // addAxisLine.
            while (Numeric.IsMoreOrEqual(m * scaleM, minM * scaleM - addAxisLine))
            {
                scene.CreateLine(
                    new Point2D(m * scaleM, maxN * scaleN - addAxisLine),
                    new Point2D(m * scaleM, minN * scaleN + addAxisLine),
                    new SvgClassSettingsLine(ClassValue.gridLines, color, 0.5f, lineDashArray));

                if (isMinor)
                {
                    scene.CreateLine(
                        new Point2D((m + delta / 2) * scaleM, maxN * scaleN - addAxisLine),
                        new Point2D((m + delta / 2) * scaleM, minN * scaleN + addAxisLine),
                        new SvgClassSettingsLine(ClassValue.gridLinesMinor, color, 0.5f, minorLineDashArray));
                }

                var svgText = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.vDocumentCoordinateSystemElevation), m), EPresentedStrings.Value);
                scene.CreateISvgText(svgText, new Point2D(m * scaleM, 0), new TextProperties(new SvgClassSettingsText(ClassValue.gridLabels, 0.15f, Color.Black), SvgCustomText.ETextAlignments.Top, false, 0, -90)).SetColor(color);

                m -= delta;
            }

            if (isMinor && Numeric.IsMoreOrEqual((m + delta / 2) * scaleM, minM * scaleM - addAxisLine, 1E-6))
            {
                scene.CreateLine(
                    new Point2D((m + delta / 2) * scaleM, maxN * scaleN - addAxisLine),
                    new Point2D((m + delta / 2) * scaleM, minN * scaleN + addAxisLine),
                    new SvgClassSettingsLine(ClassValue.gridLinesMinor, color, 0.5f, minorLineDashArray));
            }

            // horizontal axis
            number = Math.Max(Math.Abs(maxN), Math.Abs(minN));
            // The N direction gets its own step from the N range, independent of the M step.
            // Example: a range of 2000 to -4000 gives number 4000, so delta goes 10, 100, 1000 and
            // stops at 4, which also makes isMinor true.
            delta = 10;
            while (Numeric.IsMore(number / delta, 10))
            {
                delta *= 10;
            }

            // isMinor is recomputed for N, so minor lines can appear on one axis and not on the
            // other.
            isMinor = Numeric.IsLess(number / delta, 5);
            double n = delta;
            // Growing n must lower n*scaleN for this loop to end, so this direction expects a
            // negative scaleN. The vertical lines above span from maxN*scaleN - addAxisLine to
            // minN*scaleN + addAxisLine in the same sense.
            while (Numeric.IsMoreOrEqual(n * scaleN, maxN * scaleN - addAxisLine))
            {
                scene.CreateLine(
                    new Point2D(minM * scaleM - addAxisLine, n * scaleN),
                    new Point2D(maxM * scaleM + addAxisLine, n * scaleN),
                    new SvgClassSettingsLine(ClassValue.gridLines, color, 0.5f, lineDashArray));

                if (isMinor)
                {
                    scene.CreateLine(
                        new Point2D(minM * scaleM - addAxisLine, (n - delta / 2) * scaleN),
                        new Point2D(maxM * scaleM + addAxisLine, (n - delta / 2) * scaleN),
                        new SvgClassSettingsLine(ClassValue.gridLinesMinor, color, 0.5f, minorLineDashArray));
                }

                // Horizontal labels use the distance-from-axis variable, sit on the M = 0 line and
                // are not rotated.
                var svgText = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.vDocumentCoordinateSystemDistanceFromAxis), n), EPresentedStrings.Value);
                scene.CreateISvgText(svgText, new Point2D(0, n * scaleN), new TextProperties(new SvgClassSettingsText(ClassValue.gridLabels, 0.15f, Color.Black), SvgCustomText.ETextAlignments.Top, false, 0, 0)).SetColor(color);

                n += delta;
            }

            // This catches the half step left over after the last major line, mirroring the M-side
            // check with the comparison reversed for the negative scale.
            if (isMinor && Numeric.IsMoreOrEqual((n - delta / 2) * scaleN, maxN * scaleN - addAxisLine, 1E-6))
            {
                scene.CreateLine(
                    new Point2D(minM * scaleM - addAxisLine, (n - delta / 2) * scaleN),
                    new Point2D(maxM * scaleM + addAxisLine, (n - delta / 2) * scaleN),
                    new SvgClassSettingsLine(ClassValue.gridLinesMinor, color, 0.5f, minorLineDashArray));
            }

            // The loop starts at -delta, moving away from zero. With negative scaleN it ends once
            // the line passes minN*scaleN + addAxisLine.
            n = -delta;
            while (Numeric.IsLessOrEqual(n * scaleN, minN * scaleN + addAxisLine))
            {
                scene.CreateLine(
                    new Point2D(minM * scaleM - addAxisLine, n * scaleN),
                    new Point2D(maxM * scaleM + addAxisLine, n * scaleN),
                    new SvgClassSettingsLine(ClassValue.gridLines, color, 0.5f, lineDashArray));

                if (isMinor)
                {
                    scene.CreateLine(
                        new Point2D(minM * scaleM - addAxisLine, (n + delta / 2) * scaleN),
                        new Point2D(maxM * scaleM + addAxisLine, (n + delta / 2) * scaleN),
                        new SvgClassSettingsLine(ClassValue.gridLinesMinor, color, 0.5f, minorLineDashArray));
                }

                var svgText = new VALTETIAStringNumber(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.vDocumentCoordinateSystemDistanceFromAxis), n), EPresentedStrings.Value);
                scene.CreateISvgText(svgText, new Point2D(0, n * scaleN), new TextProperties(new SvgClassSettingsText(ClassValue.gridLabels, 0.15f, Color.Black), SvgCustomText.ETextAlignments.Top, false, 0, 0)).SetColor(color);

                n -= delta;
            }

            // This is the trailing minor line on the negative N side, again with a 1E-6 tolerance
            // on the bound.
            if (isMinor && Numeric.IsLessOrEqual((n + delta / 2) * scaleN, minN * scaleN + addAxisLine, 1E-6))
            {
                scene.CreateLine(
                    new Point2D(minM * scaleM - addAxisLine, (n + delta / 2) * scaleN),
                    new Point2D(maxM * scaleM + addAxisLine, (n + delta / 2) * scaleN),
                    new SvgClassSettingsLine(ClassValue.gridLinesMinor, color, 0.5f, minorLineDashArray));
            }
        }

        /// <summary>
        /// Returns the distance from the point's XY projection to point2DDistance, with its sign
        /// taken from X when signByMy is set and from Y otherwise. Example: point (-3, 4) with
        /// signByMy true and reference (0, 0) gives distance 5; the sign of -3 makes it -5.
        /// </summary>
        private double CalculateMRes(Point3D point, bool signByMy, Point2D point2DDistance)
        {
            // Coordinates within 1E-8 of zero are snapped to exactly 0. This way Math.Sign returns
            // 0 for numerical noise instead of flipping the result's sign.
            double y = point.GetY();
            if (Numeric.IsZero(y, 1E-8))
            {
                y = 0;
            }

            double x = point.GetX();
            if (Numeric.IsZero(x, 1E-8))
            {
                x = 0;
            }

            int sign = signByMy ? Math.Sign(x) : Math.Sign(y);
            // The distance uses the original coordinates, not the snapped ones; only the sign
            // choice sees the snapping.
            double distanceToStartPoint = new Point2D(point.GetX(), point.GetY()).GetDistanceToPoint(point2DDistance);
            // Only a strictly negative sign gives a negative result, so a zero sign returns the
            // distance as positive.
            if (sign < 0)
            {
                return -distanceToStartPoint;
            }

            return +distanceToStartPoint;
        }

        /// <summary>
        /// Draws the three projected unit axes as black lines. Each starts at (0, 0), which matches
        /// the projected origin only when matrix3D carries no translation.
        /// </summary>
        private void CreateBase3DScene(SvgScene scene)
        {
            scene.CreateLine(
                 new Point2D(0, 0),
                 Transform(new Point3D(1, 0, 0)),

                 new SvgClassSettingsLine(ClassValue.axes, Color.Black, 1, null)
                 );
            scene.CreateLine(
                new Point2D(0, 0),
                Transform(new Point3D(0, 1, 0)),

                new SvgClassSettingsLine(ClassValue.axes, Color.Black, 1, null)
                );
            scene.CreateLine(
                new Point2D(0, 0),
                Transform(new Point3D(0, 0, 1)),

                new SvgClassSettingsLine(ClassValue.axes, Color.Black, 1, null)
                );
        }

        /// <summary>
        /// Applies the shared matrix3D and keeps X and Y of the result, so the projected depth is
        /// discarded.
        /// </summary>
        private Point2D Transform(Point3D point)
        {
            var res = matrix3D.Transform(point);
            return new Point2D(res.GetX(), res.GetY());
        }

        /// <summary>
        /// Scales each coordinate by its own factor before the projection. This lets M and N ranges
        /// of very different size share one view.
        /// </summary>
        private Point2D Transform(Point3D point, double scaleX, double scaleY, double scaleZ)
        {
            var transformP = new Point3D(point.GetX() * scaleX, point.GetY() * scaleY, point.GetZ() * scaleZ);
            var res = matrix3D.Transform(transformP);
            return new Point2D(res.GetX(), res.GetY());
        }

        /// <summary>
        /// This is the list form of the scaled Transform; the output keeps the input order and has
        /// one point per input point.
        /// </summary>
        private IList<Point2D> Transform(IList<Point3D> points, double scaleX, double scaleY, double scaleZ)
        {
            var resPoints = new List<Point2D>();
            foreach (var point in points)
            {
                var transformP = new Point3D(point.GetX() * scaleX, point.GetY() * scaleY, point.GetZ() * scaleZ);

                var res = matrix3D.Transform(transformP);
                resPoints.Add(new Point2D(res.GetX(), res.GetY()));
            }
            return resPoints;
        }

        /// <summary>
        /// Exports the interaction surface of a capacity result as an STL file. It does nothing for
        /// other result types, for null or empty diagram lists, and when all points are at zero in
        /// Z or in X/Y.
        /// </summary>
        public void Create3dDiagram(BaseResultVM baseResultVM, string path)
        {
            if (!(baseResultVM is CapacityResultVm capacityResultVM) || capacityResultVM.Diagrams == null || !capacityResultVM.Diagrams.Any())
            {
                return;
            }

            // A diagram with no points adds 0 to the maximum instead of making Max throw on an
            // empty sequence.
            var maxZ = capacityResultVM.Diagrams.Max(c => c.Points.Any() ? c.Points.Max(d => Math.Abs(d.GetZ())) : 0);
            // X and Y share one maximum so that both moment axes keep the same scale.
            var maxXY = capacityResultVM.Diagrams.Max(c => c.Points.Any() ? c.Points.Max(d => Math.Max(Math.Abs(d.GetX()), Math.Abs(d.GetY()))) : 0);
            // A zero maximum would make the reciprocal scale infinite, so no file is written then.
            if (Numeric.IsZero(maxZ, 1E-6) || Numeric.IsZero(maxXY, 1E-6))
            {
                return;
            }

            // The reciprocals normalise the surface to the range -1 to 1. Example: a largest |Z|
            // of 2500 gives scaleN 0.0004, so Z = -2500 maps to -1.
            var scaleN = 1 / maxZ;
            var scaleM = 1 / maxXY;

            Create3dDiagram(capacityResultVM, scaleN, scaleM, path);
        }

        /// <summary>
        /// Builds vertices per diagram and triangles from index pairs into them. It then adds boxes
        /// for cut, limit and load points, a bar through the limit points and three axis bars, and
        /// saves the result next to path with a .stl extension.
        /// </summary>
        private void Create3dDiagram(CapacityResultVm capacityResultVM, double scaleN, double scaleM, string path)
        {
            var verticesLists = new List<List<Vertex>>();
            // The factor of 1000 makes the normalised range -1 to 1 span -1000 to 1000 in the
            // file.
            var meterToUomMili = 1000d;
            // 1000/400 = 2.5 is the base size for markers. Cut boxes get half-size 3.75, limit
            // boxes 7.5, the load box 10, the limit bar 5 and the axes 1.25.
            float normalScale = (float)(meterToUomMili / 400);
            foreach (var diagram in capacityResultVM.Diagrams)
            {
                var vertices = new List<Vertex>();

                foreach (var point in diagram.Points)
                {
                    // The mapping is file x = Y, file y = -Z and file z = X, with Z scaled by
                    // scaleN and X and Y by scaleM. All markers below use the same mapping.
                    var vertex = new Vertex((float)(point.GetY() * scaleM * meterToUomMili), (float)(-point.GetZ() * scaleN * meterToUomMili), (float)(point.GetX() * scaleM * meterToUomMili));

                    vertices.Add(vertex);
                }

                verticesLists.Add(vertices);
            }

            var stlDocument = new STLDocument();
            int count = 0;
            // Each entry holds three (diagram index, point index) pairs into verticesLists. The
            // vertex lists therefore have to be complete before this loop, and every index must
            // exist.
            foreach (var item in capacityResultVM.DiagramTrtiangles)
            {
                var v1 = verticesLists[item[0].Item1][item[0].Item2];
                var v2 = verticesLists[item[1].Item1][item[1].Item2];
                var v3 = verticesLists[item[2].Item1][item[2].Item2];

                var face = CreateFace(v1, v2, v3, StlAttribute.Surface);

                stlDocument.Facets.Add(face);
                count++;
            }
            // The count is taken before the marker geometry is added, so it equals the number of
            // surface triangles only. It goes to SaveAsBinary as its four bytes in platform byte
            // order.
            byte[] facetsCountInBytes = BitConverter.GetBytes(count);
            // Cut points are optional. Each entry contributes two boxes, one for each point of the
            // pair.
            if (capacityResultVM.DiagramCut != null)
            {
                foreach (var cutPoints in capacityResultVM.DiagramCut)
                {
                    var point1 = new Point3D(cutPoints.Item1.GetY() * scaleM * meterToUomMili, -cutPoints.Item1.GetZ() * scaleN * meterToUomMili, cutPoints.Item1.GetX() * scaleM * meterToUomMili);

                    CreatePointBox(stlDocument, point1, normalScale * 1.5f, StlAttribute.CutPoints);

                    var point2 = new Point3D(cutPoints.Item2.GetY() * scaleM * meterToUomMili, -cutPoints.Item2.GetZ() * scaleN * meterToUomMili, cutPoints.Item2.GetX() * scaleM * meterToUomMili);

                    CreatePointBox(stlDocument, point2, normalScale * 1.5f, StlAttribute.CutPoints);
                }
            }

            // The two limit points get the largest boxes after the load point and are joined by
            // the limit bar below.
            var limitPoint1 = new Point3D(capacityResultVM.LimitPoint1.GetY() * scaleM * meterToUomMili, -capacityResultVM.LimitPoint1.GetZ() * scaleN * meterToUomMili, capacityResultVM.LimitPoint1.GetX() * scaleM * meterToUomMili);

            CreatePointBox(stlDocument, limitPoint1, normalScale * 3, StlAttribute.LimitPoints);

            var limitPoint2 = new Point3D(capacityResultVM.LimitPoint2.GetY() * scaleM * meterToUomMili, -capacityResultVM.LimitPoint2.GetZ() * scaleN * meterToUomMili, capacityResultVM.LimitPoint2.GetX() * scaleM * meterToUomMili);

            CreatePointBox(stlDocument, limitPoint2, normalScale * 3, StlAttribute.LimitPoints);

            // The design load goes through the same mapping, with My in place of X, Mz in place of
            // Y and N in place of Z. This puts it in the same frame as the surface.
            var loadPoint = new Point3D(capacityResultVM.Ed.Mz * scaleM * meterToUomMili, -capacityResultVM.Ed.N * scaleN * meterToUomMili, capacityResultVM.Ed.My * scaleM * meterToUomMili);

            CreatePointBox(stlDocument, loadPoint, normalScale * 4, StlAttribute.LoadPoint);

            // The bar uses the already mapped limit points, so it needs no further scaling.
            CreateLimitLine(stlDocument, limitPoint1, limitPoint2, normalScale * 2, StlAttribute.LimitPoints);

            // X
            CreateLine(stlDocument,
                new Point3D(0, 0, 0),
                new Point3D(1 * meterToUomMili, 0, 0),
                normalScale / 2,
                StlAttribute.Axis);

            // Y
            CreateLine(stlDocument,
                new Point3D(0, 0, 0),
                new Point3D(0, -1 * meterToUomMili, 0),
                normalScale / 2,
                StlAttribute.Axis);

            // Z
            CreateLine(stlDocument,
                new Point3D(0, 0, 0),
                new Point3D(0, 0, 1 * meterToUomMili),
                normalScale / 2,
                StlAttribute.Axis);

            var stlPath = path + ".stl";

            stlDocument.SaveAsBinary(stlPath, facetsCountInBytes);
        }

        /// <summary>
        /// Draws a bar through two points, extended past each end by one fifth of their distance.
        /// Example: points 100 apart give a bar from 20 before the first to 20 past the second, 140
        /// long.
        /// </summary>
        internal void CreateLimitLine(STLDocument stl, Point3D limitPoint1, Point3D limitPoint2, float diameter, StlAttribute stlAttribute)
        {
            // Normalising the vector loses its length, so the length is read first.
            var vector = limitPoint2 - limitPoint1;
            var vectorLength = vector.Length;
            vector.Normalize();
            vector.Negate();
            // The direction is negated to step back from the first point, then negated again to
            // step forward past the second one.
            var startPoint = Vector3D.Add(vector * vectorLength / 5, limitPoint1);
            vector.Negate();
            var endPoint = Vector3D.Add(vector * vectorLength / 5, limitPoint2);

            CreateLine(stl, startPoint, endPoint, diameter, stlAttribute);
        }

        /// <summary>
        /// Builds one STL triangle from three vertices, with its normal following the winding a to
        /// b to c by the right-hand rule.
        /// </summary>
        internal Facet CreateFace(Vertex a, Vertex b, Vertex c, StlAttribute stlAttribute)
        {
            Facet facet = new Facet
            {
                Vertices = { a, b, c }
            };
            var v1 = new Vector3D(b.X - a.X, b.Y - a.Y, b.Z - a.Z);
            var v2 = new Vector3D(c.X - a.X, c.Y - a.Y, c.Z - a.Z);
            // The attribute field of each facet carries the enum value, so consumers of the file
            // can tell surface, cut, limit, load and axis triangles apart. The value must fit in 0
            // to 65535.
            facet.AttributeByteCount = (ushort)(int)stlAttribute;
            // The cross product is not normalised, so the normal's length is twice the triangle's
            // area.
            var normalV = Vector3D.CrossProduct(v1, v2);
            facet.Normal = new Normal((float)normalV.X, (float)normalV.Y, (float)normalV.Z);

            return facet;
        }

        /// <summary>
        /// Adds an axis-aligned cube of half-edge length around center as twelve triangles, two per
        /// face. Corners a to d lie on the lower Z face and e to h on the upper one.
        /// </summary>
        internal void CreatePointBox(STLDocument stlDocument, Point3D center, float length, StlAttribute stlAttribute)
        {
            var a = new Vertex((float)center.GetX() - length, (float)center.GetY() - length, (float)center.GetZ() - length);
            var b = new Vertex((float)center.GetX() + length, (float)center.GetY() - length, (float)center.GetZ() - length);
            var c = new Vertex((float)center.GetX() + length, (float)center.GetY() + length, (float)center.GetZ() - length);
            var d = new Vertex((float)center.GetX() - length, (float)center.GetY() + length, (float)center.GetZ() - length);

            var e = new Vertex((float)center.GetX() - length, (float)center.GetY() - length, (float)center.GetZ() + length);
            var f = new Vertex((float)center.GetX() + length, (float)center.GetY() - length, (float)center.GetZ() + length);
            var g = new Vertex((float)center.GetX() + length, (float)center.GetY() + length, (float)center.GetZ() + length);
            var h = new Vertex((float)center.GetX() - length, (float)center.GetY() + length, (float)center.GetZ() + length);

            stlDocument.Facets.Add(CreateFace(a, b, c, stlAttribute));
            stlDocument.Facets.Add(CreateFace(a, c, d, stlAttribute));

            stlDocument.Facets.Add(CreateFace(a, b, f, stlAttribute));
            stlDocument.Facets.Add(CreateFace(a, f, e, stlAttribute));

            stlDocument.Facets.Add(CreateFace(b, c, g, stlAttribute));
            stlDocument.Facets.Add(CreateFace(b, g, f, stlAttribute));

            stlDocument.Facets.Add(CreateFace(c, d, h, stlAttribute));
            stlDocument.Facets.Add(CreateFace(c, h, g, stlAttribute));

            stlDocument.Facets.Add(CreateFace(d, a, e, stlAttribute));
            stlDocument.Facets.Add(CreateFace(d, e, h, stlAttribute));

            stlDocument.Facets.Add(CreateFace(e, f, g, stlAttribute));
            stlDocument.Facets.Add(CreateFace(e, g, h, stlAttribute));
        }

        /// <summary>
        /// Adds a bar of square section from start to end in two equal segments. Each segment has
        /// four side faces of two triangles each and no end caps. The corners lie diameter away
        /// from the axis. start and end must differ, since a zero vector leaves no perpendicular to
        /// normalise.
        /// </summary>
        internal void CreateLine(STLDocument stlDocument, Point3D start, Point3D end, float diameter, StlAttribute stlAttribute)
        {
            var vector = end - start;
            var vectorLength = vector.Length;
            // The bar is split into two segments, and each segment adds eight triangles.
            var partsCount = 2;
            var partLen = vectorLength / partsCount;
            Vector3D vector2 = default(Vector3D);
            // The branch avoids a zero perpendicular. The first form needs a non-zero X, which |Z|
            // < |X| ensures. The second form covers vectors along or near Z, such as (0, 0, 1),
            // where the first form would be zero.
            if (Math.Abs(vector.Z) < Math.Abs(vector.X))
            {
                vector2.X = -vector.Y;
                vector2.Y = vector.X;
                vector2.Z = 0;
            }
            else
            {
                vector2.X = 0;
                vector2.Y = -vector.Z;
                vector2.Z = vector.Y;
            }

            vector2.Normalize();

            Vector3D scaledVector2 = vector2 * diameter;

            Point3D p1 = Point3D.Add(start, scaledVector2);

            // The second perpendicular is normal to both the first perpendicular and the bar
            // direction. Together they give four corners p1, p3, p2 and p4, at 90-degree steps
            // around the axis.
            Vector3D vector3 = Vector3D.CrossProduct(scaledVector2, vector);

            vector3.Normalize();

            Vector3D scaledVector3 = vector3 * diameter;

            // With diameter 5, each corner lies 5 from the axis, so the sides of the square are
            // about 7.07.
            Point3D p3 = Point3D.Add(start, scaledVector3);

            scaledVector2.Negate();

            Point3D p2 = Point3D.Add(start, scaledVector2);

            scaledVector3.Negate();

            Point3D p4 = Point3D.Add(start, scaledVector3);

            // The direction is normalised only after the cross product. Each segment then moves by
            // exactly partLen along the axis.
            vector.Normalize();
            Vector3D partOffset = vector * partLen;

            // Each pass offsets the four corners by one segment and joins the old and new rings
            // with four quads. The new ring then becomes the start of the next segment.
            for (int i = 0; i < partsCount; i++)
            {
                Point3D p11 = Point3D.Add(p1, partOffset);
                Point3D p33 = Point3D.Add(p3, partOffset);
                Point3D p22 = Point3D.Add(p2, partOffset);
                Point3D p44 = Point3D.Add(p4, partOffset);

                // The faces follow the corner order p1, p3, p2, p4 around the axis, each quad
                // split along its diagonal from the old corner to the new one.
                stlDocument.Facets.Add(CreateFace(CreateVertexFromPoint(p1), CreateVertexFromPoint(p3), CreateVertexFromPoint(p33), stlAttribute));
                stlDocument.Facets.Add(CreateFace(CreateVertexFromPoint(p1), CreateVertexFromPoint(p33), CreateVertexFromPoint(p11), stlAttribute));

                stlDocument.Facets.Add(CreateFace(CreateVertexFromPoint(p3), CreateVertexFromPoint(p2), CreateVertexFromPoint(p22), stlAttribute));
                stlDocument.Facets.Add(CreateFace(CreateVertexFromPoint(p3), CreateVertexFromPoint(p22), CreateVertexFromPoint(p33), stlAttribute));

                stlDocument.Facets.Add(CreateFace(CreateVertexFromPoint(p2), CreateVertexFromPoint(p4), CreateVertexFromPoint(p44), stlAttribute));
                stlDocument.Facets.Add(CreateFace(CreateVertexFromPoint(p2), CreateVertexFromPoint(p44), CreateVertexFromPoint(p22), stlAttribute));

                stlDocument.Facets.Add(CreateFace(CreateVertexFromPoint(p4), CreateVertexFromPoint(p1), CreateVertexFromPoint(p11), stlAttribute));
                stlDocument.Facets.Add(CreateFace(CreateVertexFromPoint(p4), CreateVertexFromPoint(p11), CreateVertexFromPoint(p44), stlAttribute));

                p1 = p11;
                p3 = p33;
                p2 = p22;
                p4 = p44;
            }
        }

        /// <summary>
        /// Converts a double-precision point to an STL vertex, narrowing each coordinate to float.
        /// </summary>
        internal Vertex CreateVertexFromPoint(Point3D point)
        {
            return new Vertex((float)point.GetX(), (float)point.GetY(), (float)point.GetZ());
        }

        /// <summary>
        /// Builds the SVG for an EC2 crack-width result, using the decompression response when
        /// secondResponse is set. It returns null when no result is given.
        /// </summary>
        public virtual string CreateCrackWidthImage(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, CrackWidthResultEc2VM crackWidthResultEc2VM, bool secondResponse)
        {
            var sceneScalNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            // The creator is built before the null check. Its scale comes from the cross-section
            // through GetSceneScaleNumber.
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScalNumber);

            if (crackWidthResultEc2VM == null)
            {
                return null;
            }

            IList<SvgScene> backgroundReinforcementScenes = null;
            // For the second response, the cracked state comes from the decompression sub-result
            // rather than from the main result.
            var isCracked = secondResponse ? crackWidthResultEc2VM.Decomp.IsCracked : crackWidthResultEc2VM.IsCracked;
            // The outer outline is drawn only for the first response.
            var useOuterOutline = !secondResponse;
            // Cracked fibre points are passed only when the section is cracked. Otherwise the
            // presentation gets null and draws none.
            if (isCracked)
            {
                CrackWidthStressStrainVoronoiPresentation(reinforcedCrossSectionVM, ref backgroundReinforcementScenes, crackWidthResultEc2VM, crackWidthResultEc2VM.FibreStateCrackedPoints, svgCreatorSetting, useOuterOutline);
            }
            else
            {
                CrackWidthStressStrainVoronoiPresentation(reinforcedCrossSectionVM, ref backgroundReinforcementScenes, crackWidthResultEc2VM, null, svgCreatorSetting, useOuterOutline);
            }

            // For the second response, a missing plane of strain falls through to the plain
            // creator output. The first response is never tried in that case.
            if (secondResponse)
            {
                if (crackWidthResultEc2VM.ResponseResultSecond.IncrementPlaneOfStrain != null)
                {
                    // The decompression image adds a dimension line labelled through the local
                    // maximum-strain variable.
                    var dimensionLine = GetDecompressionDimensionLine(reinforcedCrossSectionVM, crackWidthResultEc2VM);
                    var responseResultData = new ImageData(svgCreator, reinforcedCrossSectionVM, crackWidthResultEc2VM.ResponseResultSecond);
                    var addStressDimLineData = new AddStressDimLineData(dimensionLine, EnumVariable.vLocalStrainMax);
                    var responseImageSceneCreator = CreateResponseResultImage(responseResultData, null, backgroundReinforcementScenes, settings.BoundaryPenThin, addStressDimLineData, true);
                    return responseImageSceneCreator;
                }
            }
            else if (crackWidthResultEc2VM.ResponseResult.IncrementPlaneOfStrain != null)
            {
                var responseImageSceneCreator = CreateResponseResultImage(new ImageData(svgCreator, reinforcedCrossSectionVM, crackWidthResultEc2VM.ResponseResult), null, backgroundReinforcementScenes, settings.BoundaryPenThin, null, true);
                return responseImageSceneCreator;
            }

            // Without a plane of strain, the result is whatever svgCreator renders, and this
            // method adds no scene to it.
            return svgCreator.Create();
        }

        /// <summary>
        /// Builds the SVG for an EC23 crack-width result. secondResponse only turns off the outer
        /// outline here, and the image always uses ResponseResult.
        /// </summary>
        public virtual string CreateCrackWidthImageEC23(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, CrackWidthOneResultEC23VM crackWidthResultVM, bool secondResponse)
        {
            var sceneScalNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScalNumber);

            if (crackWidthResultVM == null)
            {
                return null;
            }

            IList<SvgScene> backgroundReinforcementScenes = null;
            var useOuterOutline = !secondResponse;
            // Cracked fibre points are always passed, with no cracked-state check as in the EC2
            // method.
            CrackWidthStressStrainVoronoiPresentation(reinforcedCrossSectionVM, ref backgroundReinforcementScenes, crackWidthResultVM, crackWidthResultVM.FibreStateCrackedPoints, svgCreatorSetting, useOuterOutline);

            if (crackWidthResultVM.ResponseResult.IncrementPlaneOfStrain != null)
            {
                var responseImageSceneCreator = CreateResponseResultImage(new ImageData(svgCreator, reinforcedCrossSectionVM, crackWidthResultVM.ResponseResult), null, backgroundReinforcementScenes, settings.BoundaryPenThin, null, true);
                return responseImageSceneCreator;
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Builds the SVG for an AASHTO crack-width result. When a bar spacing is known, it
        /// overlays the component outlines and a dimension line between the two bars. Other result
        /// types give null.
        /// </summary>
        public virtual string CreateCrackWidthImageAASHTO(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseResultVM baseResultVM)
        {
            var sceneScalNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScalNumber);

            if (!(baseResultVM is CrackWidthResultAashtoVm crackWidthResultAashtoVm))
            {
                return null;
            }

            IList<SvgScene> backgroundReinforcementScenes = null;
            // The outer outline is always drawn for this code, whatever the response.
            CrackWidthStressStrainVoronoiPresentation(reinforcedCrossSectionVM, ref backgroundReinforcementScenes, crackWidthResultAashtoVm, crackWidthResultAashtoVm.FibreStateCrackedPoints, svgCreatorSetting, true);

            // The overlay needs both bar points; without them only the stress and strain
            // presentation is shown.
            if (crackWidthResultAashtoVm.RebarSpacingCalculation != null && crackWidthResultAashtoVm.RebarSpacingCalculation.CalcBarPoint != null && crackWidthResultAashtoVm.RebarSpacingCalculation.NeighboorBarPoint != null)
            {
                var fileManager = svgCreator.CreateScene();

                foreach (CrossSectionComponentVM component in reinforcedCrossSectionVM.Components)
                {
                    fileManager.CreatePolyLine(component.Outline, new SvgClassSettingsPolyLine(ClassValue.outerOutline, settings.BoundaryPenThin.StrokeColor, 0.1f), true);
                }

                // The dimension text is drawn at 25% opacity, and its unit is shown in square
                // brackets.
                var dimensionLineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText,
                    settings.DimensionLineSetting.DimensionLinePen, settings.DimensionLineSetting.FontSize, EPresentedStrings.UnitInSquareBrackets, EnumVariable.vMisc0)
                {
                    TextOpacity = 0.25f
                };
                List<Point2D> dimensionPoints = new List<Point2D>()
                {
                    crackWidthResultAashtoVm.RebarSpacingCalculation.CalcBarPoint,
                    crackWidthResultAashtoVm.RebarSpacingCalculation.NeighboorBarPoint
                };
                fileManager.CreateDimensionLine(variables, dimensionPoints, SvgScene.EDimensionLineType.General, dimensionLineSetting);
                // backgroundReinforcementScenes starts as null, so this Add needs the list that
                // CrackWidthStressStrainVoronoiPresentation assigns through ref.
                backgroundReinforcementScenes.Add(fileManager);
            }

            // The overlay scene goes into the background list, so it appears only when a response
            // image is built from that list.
            if (crackWidthResultAashtoVm.ResponseResult.IncrementPlaneOfStrain != null)
            {
                var responseImageSceneCreator = CreateResponseResultImage(new ImageData(svgCreator, reinforcedCrossSectionVM, crackWidthResultAashtoVm.ResponseResult), null, backgroundReinforcementScenes, settings.BoundaryPenThin, null, true);
                return responseImageSceneCreator;
            }

            return svgCreator.Create();
        }

        /// <summary>
        /// Builds the SVG of a crack-width result with its neutral lines, drawn over the stress and
        /// strain background.
        /// </summary>
        public string CreateCrackWidthNeutralLineImage(ReinforcedCrossSectionVM reinforcedCrossSectionVM, SvgCreatorSetting svgCreatorSetting, CrackWidthResultBaseVM baseResultVM)
        {
            // The parameter already has this static type, so the test fails only for null, which
            // returns null.
            if (!(baseResultVM is CrackWidthResultBaseVM crackWidthResultBaseVM))
            {
                return null;
            }

            var sceneScalNumber = GetSceneScaleNumber(reinforcedCrossSectionVM);
            SvgCreator svgCreator = new SvgCreator(presSetting, svgCreatorSetting, documentPicturesDictionary, sceneScalNumber);
            // The neutral-line scene is created at offset (0, 0) before the background, and it is
            // filled by CreateCssSceneWithNeutralLines below.
            var scene = svgCreator.CreateScene(0, 0);
            IList<SvgScene> backgroundReinforcementScenes = null;
            CrackWidthStressStrainVoronoiPresentation(reinforcedCrossSectionVM, ref backgroundReinforcementScenes, crackWidthResultBaseVM, crackWidthResultBaseVM.FibreStateCrackedPoints, svgCreatorSetting, true);

            // Unlike the other crack-width methods, this one passes svgCreator itself, so the
            // scenes reach the output of Create below.
            CreateCssSceneWithNeutralLines(svgCreator, reinforcedCrossSectionVM, scene, crackWidthResultBaseVM.ResponseResult, backgroundReinforcementScenes);

            return svgCreator.Create();
        }
    }
}
