/*
 * Helpers that turn cross-section outline points into model objects. Points are grouped by shape
 * index in a dictionary repository, and coordinates are read in meters. An ordered point list
 * becomes a chain of straight line curves that closes back to its start. A caller creates a
 * repository with CreateRepository and then feeds points through AddPoint, which creates a shape's
 * list on first use. ComparePoints tests two points for equality within a per-axis tolerance, and
 * ConvertPoints2D places each point in the Z = 0 plane.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.Geometry;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;
using UnitsNet.Units;
using System;
using System.Linq;
using DataModelDataAccess.Subtypes;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public class GeneralCssConverter
    {

        public IReadOnlyList<Point2D> AsReadOnly(IList<Point2D> points)
        {
            // ToList copies the list, so later changes to the input list do not show in the
            // result, but the point objects themselves are shared.
            return points.ToList().AsReadOnly();
        }

        public IDictionary<int, IList<Point2D>> CreateRepository()
        {
            return new Dictionary<int, IList<Point2D>>();
        }

        public void AddPoint(int actualShapeIndex, IDictionary<int, IList<Point2D>> pointsRepository, Point2D actPoint)
        {
            var proxyPoints = GetProxyPoints(actualShapeIndex, pointsRepository);
            // A point is skipped only when it lies within 1e-6 m of the shape's first stored point
            // on both axes, so a closing point that repeats the start is not stored twice. Repeats
            // of any other point are still appended.
            if (proxyPoints?.Count == 0 || !ComparePoints(proxyPoints.First(), actPoint, 1e-6))
            {
                proxyPoints.Add(actPoint);
            }
        }

        public IList<Point2D> GetProxyPoints(int actualShapeIndex, IDictionary<int, IList<Point2D>> pointsRepository)
        {
            Guard.IsNotNull(pointsRepository, nameof(pointsRepository));
            // An empty list is created on first use of an index, so the returned list is the one
            // stored in the repository and changes to it show there.
            if (!pointsRepository.ContainsKey(actualShapeIndex))
            {
                pointsRepository.Add(actualShapeIndex, new List<Point2D>());
            }
            return pointsRepository[actualShapeIndex];
        }

        public Length ConvertLength(double cssDimension)
        {
            return new Length(cssDimension, LengthUnit.Meter);
        }

        public double ConvertLengthToDouble(Length cssDimension)
        {
            return cssDimension.Meters;
        }

        public bool ComparePoints(Point2D point1, Point2D point2, double precision = 1e-6)
        {
            Guard.IsNotNull(point1, "point1");
            Guard.IsNotNull(point2, "point2");
            
            var approxX = Math.Abs((ConvertLengthToDouble(point1.CoordinateX) - ConvertLengthToDouble(point2.CoordinateX)));
            var approxY = Math.Abs((ConvertLengthToDouble(point1.CoordinateY) - ConvertLengthToDouble(point2.CoordinateY)));
            // The comparison is strict on each axis: with precision 1e-6, X values of 0 and
            // 0.0000005 m match, while a difference of exactly 1e-6 does not.
            return approxX < precision && approxY < precision;
        }

        public NordevanStructuralPointConnection ConvertPoints2D(Point2D point2D)
        {
            Guard.IsNotNull(point2D, nameof(point2D));
            return new NordevanStructuralPointConnection()
            {
                Z = 0,
                X = point2D.CoordinateX.Meters,
                Y = point2D.CoordinateY.Meters
            };


        }

        /// <summary>
        /// Get base data.
        /// </summary>
        /// <param name="points2D">The points.</param>
        public IList<KeyValuePair<double, double>> GetBaseData(IList<Point2D> points2D)
        {
            Guard.IsNotNull(points2D, nameof(points2D));
            return points2D
                .Select(point2D => new KeyValuePair<double, double>(point2D.CoordinateX.Meters, point2D.CoordinateY.Meters))
                .ToList();
        }

        /// <summary>
        /// Create curves.
        /// </summary>
        /// <param name="points2D">The points.</param>
        public IEnumerable<Curve> ConvertPoints2DOnCurve(IList<Point2D> points2D)
        {
            Guard.IsNotNull(points2D, nameof(points2D));
            Guard.HasAtLeastNElements(points2D, 3, nameof(points2D));

            IList<Curve> curves = new List<Curve>();
            // For points A, B, C, D this loop yields AB, BC and CD, and the closing DA below is
            // added unless GeometryHelp finds D equal to A, giving four or three curves.
            for (var i = 1; i < points2D.Count; i++)
            {
                curves.Add(new Curve(
                    ModelExchanger.AnalysisDataModel.Enums.CurveGeometricalShape.Line,
                    new NordevanStructuralPointConnection[] {
                        ConvertPoints2D(points2D[i - 1]),
                        ConvertPoints2D(points2D[i]),
                    }
                ));


            }
            if (!GeometryHelp.ComparePointConnection(ConvertPoints2D(points2D.Last()), ConvertPoints2D(points2D.First())))
            {
                curves.Add(new Curve(
                    ModelExchanger.AnalysisDataModel.Enums.CurveGeometricalShape.Line,
                    new NordevanStructuralPointConnection[] {
                        ConvertPoints2D(points2D.Last()),
                        ConvertPoints2D(points2D.First())
                    }
                ));
            }

            return curves;
        }
    }
}
