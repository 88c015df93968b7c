using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Enums;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.Shared.Models.Interfaces;
using GeometryCurve = Infrastructure.Geometry.Curves.Curve;
using GeometryCurves = Infrastructure.Geometry.Curves;

namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>
    /// A curve through its nodes: a line or polyline, an arc through three nodes, or a circle. Its geometry
    /// (points, positions, segments) is that of the matching Infrastructure.Geometry curve.
    /// </summary>
    public class Curve<T> where T : ICoordinate
    {
        private IReadOnlyList<T> nodes;

        public Curve()
        {
        }

        public Curve(CurveGeometricalShape geometricalShape, IEnumerable<T> nodes)
        {
            GeometricalShape = geometricalShape;
            Nodes = nodes?.ToArray();
        }

        public CurveGeometricalShape GeometricalShape { get; set; }

        /// <summary>
        /// At least two nodes; the first is NodeStart and the last NodeEnd.
        /// </summary>
        public IReadOnlyList<T> Nodes
        {
            get => nodes;
            set => nodes = Guard.HasAtLeastNElements(Guard.IsNotNull(value, nameof(Nodes)), 2, nameof(Nodes));
        }

        public T NodeStart => Nodes.First();

        public T NodeEnd => Nodes.Last();

        public Point Begin => ToGeometryCurve().Begin;

        public Point End => ToGeometryCurve().End;

        public IReadOnlyList<Point> Points => ToGeometryCurve().Points;

        public int GetSegmentCount() => ToGeometryCurve().GetSegmentCount();

        /// <summary>
        /// The point at a relative position along the curve, 0 at its begin and 1 at its end.
        /// </summary>
        public Point GetPointOnPosition(double relativePosition) => ToGeometryCurve().GetPointOnPosition(relativePosition);

        public IEnumerable<double> GetPositionsByApproximation(PositionControl positionControl) => ToGeometryCurve().GetPositionsByApproximation(positionControl);

        public GeometryCurve ToGeometryCurve()
        {
            var points = Nodes.Select(node => node.ToGeometryPoint()).ToArray();
            switch (GeometricalShape)
            {
                case CurveGeometricalShape.Line:
                case CurveGeometricalShape.GSLine:
                    return new GeometryCurves.Line(points);
                case CurveGeometricalShape.Arc:
                case CurveGeometricalShape.Arc3Points:
                case CurveGeometricalShape.GSArc:
                case CurveGeometricalShape.CircularArcZ1Z3Z4:
                    return new GeometryCurves.CircularBase(points);
                case CurveGeometricalShape.CircleEnclosingPoints:
                    return new GeometryCurves.Circle3Points(points);
                case CurveGeometricalShape.CircleCenterPoint:
                    return new GeometryCurves.CircleCenterPoint(points);
                default:
                    throw new NotSupportedException($"The geometry of a {GeometricalShape} curve is not supported.");
            }
        }
    }
}
