/*
 * Projects 3D points and section-plane 2D geometry onto drawing coordinates through one matrix
 * fixed at construction, and holds small data carriers for image input and for cracked-fibre and
 * Voronoi polygon results. Every MatrixIZO overload funnels into Transform(Point3D): polygons are
 * mapped point by point, circles are first sampled into a polygon, and 2D points are lifted into
 * 3D at a given X.
 */
using Svg;
using System;
using System.Collections.Generic;
using System.Text.Json;
using ST = System.Text;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex
{
    /// <summary>
    /// Class storing values for 3d to 2d transformation
    /// </summary>
    public class MatrixIZO
    {
        #region Constructor
        public MatrixIZO(double angleX, double angleZ)
        {
            CreateMatrix(angleX, angleZ);
        }
        #endregion

        #region Methods
        public Point2D Transform(Point3D point)
        {
            // The projected Z is discarded; only X and Y of the transformed point become the
            // drawing point.
            Point3D p3 = matrix.Transform(point);
            return new Point2D(p3.GetX(), p3.GetY());
        }

        public Point2D Transform(Point2D point, double xValue = 0)
        {
            // The section's 2D coordinates become the 3D Y and Z, and xValue places the section
            // along the X axis, so sections at different xValue land at different spots in the
            // drawing.
            Point3D p3 = new Point3D(xValue, point.X, point.Y);
            return Transform(p3);
        }

        public Points2dArrayVM Transform(Points2dArrayVM polygon, double xValue = 0)
        {
            List<Point2D> pnts = new List<Point2D>();
            foreach (Point2D point in polygon)
            {
                pnts.Add(Transform(point, xValue));
            }
            // The result keeps the source polygon's ID so it can still be matched to the original.
            return new Points2dArrayVM(pnts, polygon.ID);
        }

        public Points2dArrayVM TransformCircle(Point2D centerPoint, double diameter, double xValue)
        {
            Points2dArrayVM circle = new Points2dArrayVM();
            double angle = Math.PI / 4;
            // Steps of π/4 with a 0.000001 tolerance let the accumulated sum reaching 2π still
            // count, giving nine points where the last repeats the first and closes the octagon;
            // e.g. centre (0,0), diameter 10 gives (5,0), (3.54,3.54), (0,5) and so on.
            for (double loc = 0; loc.IsLessOrEqual(2 * Math.PI, 0.000001); loc += angle)
            {
                circle.Add(new Point2D(centerPoint.X + diameter / 2 * Math.Cos(loc), centerPoint.Y + diameter / 2 * Math.Sin(loc)));
            }
            return Transform(circle, xValue);
        }
        #endregion

        #region Privates
        private Matrix3D matrix;
        private void CreateMatrix(double angleX, double angleZ)
        {
            double cosX = Math.Cos(angleX);
            double sinX = Math.Sin(angleX);
            double cosZ = Math.Cos(angleZ);
            double sinZ = Math.Sin(angleZ);
            // The angles are in radians, since Math.Cos and Math.Sin take radians.
            matrix = new Matrix3D(cosX, sinX, 1, 0, cosZ, sinZ, 0, 0, 0, 1, 1, 0, 0, 0, 0, 1);
        }
        #endregion Privates
    }

    public class InputDataContainer
    {
        public InputDataContainer(SvgCreatorSetting svgCreatorSetting, ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM responseResultVM)
        {
            SvgCreatorSetting = svgCreatorSetting;
            ReinforcedCrossSectionVM = reinforcedCrossSectionVM;
            ResponseResultVM = responseResultVM;
        }

        public SvgCreatorSetting SvgCreatorSetting { get; private set; }
        public ReinforcedCrossSectionVM ReinforcedCrossSectionVM { get; private set; }
        public ResponseResultVM ResponseResultVM { get; private set; }
    }

    public class SLSPresentationResults
    {
        [System.Text.Json.Serialization.JsonConstructor]
        public SLSPresentationResults(List<Point2D> fibreStateCrackedPoints, List<VoronoiPoly> voronoiPolygons, List<int> extremeVoronaiPolygonIndexes)
        {
            // Each list is copied, so later changes to the caller's list do not affect these
            // results; a null list stays null.
            FibreStateCrackedPoints = fibreStateCrackedPoints != null ? new List<Point2D>(fibreStateCrackedPoints) : null;
            VoronoiPolygons = voronoiPolygons != null ? new List<VoronoiPoly>(voronoiPolygons) : null;
            ExtremeVoronaiPolygonIndexes = extremeVoronaiPolygonIndexes != null ? new List<int>(extremeVoronaiPolygonIndexes) : null;
        }
        public SLSPresentationResults(List<Point2D> fibreStateCrackedPoints)
        {
            // This constructor needs a non-null list, since the List copy constructor throws on
            // null; the polygon data stays null.
            FibreStateCrackedPoints = new List<Point2D>(fibreStateCrackedPoints);
            VoronoiPolygons = null;
            ExtremeVoronaiPolygonIndexes = null;
        }
        public List<Point2D> FibreStateCrackedPoints { get; private set; }
        public List<VoronoiPoly> VoronoiPolygons { get; private set; }
        public List<int> ExtremeVoronaiPolygonIndexes { get; private set; }
    }
}
