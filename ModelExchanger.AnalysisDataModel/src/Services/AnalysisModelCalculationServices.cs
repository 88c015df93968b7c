using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Services
{
    /// <summary>
    /// Sets the length of each curve member: the length of its curves, arcs measured along a polyline of
    /// <see cref="SegmentsPerCurve"/> parts.
    /// </summary>
    public sealed class LengthCalculationService : ILengthCalculationService
    {
        internal const int SegmentsPerCurve = 64;

        public void CalculateLengths(AnalysisModel model, CalculationControl control = CalculationControl.CalculateAll)
        {
            Guard.IsNotNull(model, nameof(model));
            foreach (var member in model.OfType<StructuralCurveMemberBase>().Where(x => x.Curves != null))
            {
                member.Length = Length.FromMeters(member.Curves.Sum(curve => Polyline(curve).Zip(Polyline(curve).Skip(1), (a, b) => ~(b - a)).Sum()));
            }
        }

        internal static IReadOnlyList<Point> Polyline(Curve<StructuralPointConnection> curve)
        {
            if (curve.GeometricalShape == CurveGeometricalShape.Line || curve.Nodes.Count < 3)
            {
                return curve.Points;
            }

            return Enumerable.Range(0, SegmentsPerCurve + 1).Select(i => curve.GetPointOnPosition((double)i / SegmentsPerCurve)).ToList();
        }
    }

    /// <summary>
    /// Sets the area of each surface member: the area enclosed by its edges.
    /// </summary>
    public sealed class AreaCalculationService : IAreaCalculationService
    {
        public void CalculateAreas(AnalysisModel model, CalculationControl control = CalculationControl.CalculateAll)
        {
            Guard.IsNotNull(model, nameof(model));
            foreach (var member in model.OfType<StructuralSurfaceMember>().Where(x => x.Edges != null && x.Edges.Count > 0))
            {
                // The outline, each edge without its last point (the first point of the next edge).
                var outline = member.Edges.SelectMany(edge => LengthCalculationService.Polyline(edge).Take(LengthCalculationService.Polyline(edge).Count - 1)).ToList();
                var normal = Vector.Zero;
                for (int i = 0; i < outline.Count; i++)
                {
                    normal += (Vector)outline[i] * (Vector)outline[(i + 1) % outline.Count];
                }

                member.Area = Area.FromSquareMeters(~normal / 2);
            }
        }
    }

    /// <summary>
    /// Records the local coordinate system that a model is given; the objects keep their definitions, which the
    /// Nordevan import adjusts to the original system (NordevanModelTransformationService).
    /// </summary>
    public sealed class AnalysisModelLocalCoordinateSystemTransformationService : IAnalysisModelLocalCoordinateSystemTransformationService
    {
        public void Transform(AnalysisModel model, LocalCoordinateSystem localCoordinateSystem)
        {
            Guard.IsNotNull(model, nameof(model));
            foreach (var information in model.OfType<ModelInformation>())
            {
                information.LocalCoordinateSystem = localCoordinateSystem;
            }
        }
    }
}
