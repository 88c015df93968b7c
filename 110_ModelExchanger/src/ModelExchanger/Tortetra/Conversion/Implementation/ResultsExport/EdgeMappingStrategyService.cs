/*
 * Chooses an edge matcher from the model edge's geometrical shape and forwards the call unchanged.
 * Three matchers are injected: one for lines, one for circles and an end-point default. Lines go
 * to the line matcher, and Arc3Points and CircleCenterPoint go to the circle matcher. Plain arcs,
 * enclosing-point circles and all spline shapes go to the default, which compares only the first
 * and last points. Any other shape value throws.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class EdgeMappingStrategyService : IEdgeMappingService
    {
        /// <summary>
        /// All three fields share one interface and are bound by constructor position, so swapping
        /// arguments silently changes which test each shape gets.
        /// </summary>
        private readonly IEdgeMappingService mappingServiceForLine;
        private readonly IEdgeMappingService mappingServiceForCircle3Points;
        private readonly IEdgeMappingService mappingServiceDefault;

        public EdgeMappingStrategyService(
            IEdgeMappingService mappingServiceForLine,
            IEdgeMappingService mappingServiceForCircle3Points,
            IEdgeMappingService mappingServiceDefault)
        {
            this.mappingServiceForLine = mappingServiceForLine;
            this.mappingServiceForCircle3Points = mappingServiceForCircle3Points;
            this.mappingServiceDefault = mappingServiceDefault;
        }

        public bool MapToGivenEdge(Curve<ICoordinate> edge, IReadOnlyList<Point> points)
        {
            switch (edge.GeometricalShape)
            {
                case CurveGeometricalShape.Line:
                {
                    return mappingServiceForLine.MapToGivenEdge(edge, points);
                }
                    
                // A plain Arc is matched by its end points only, and its points are not tested
                // against the curve.
                case CurveGeometricalShape.Arc:
                {
                    return mappingServiceDefault.MapToGivenEdge(edge, points);
                }

                case CurveGeometricalShape.Arc3Points:
                {
                    return mappingServiceForCircle3Points.MapToGivenEdge(edge, points);
                }

                // CircleCenterPoint shares the circle matcher, which builds a center-based circle
                // for every shape except Arc3Points.
                case CurveGeometricalShape.CircleCenterPoint:
                {
                    return mappingServiceForCircle3Points.MapToGivenEdge(edge, points);
                }

                case CurveGeometricalShape.CircleEnclosingPoints:
                {
                    return mappingServiceDefault.MapToGivenEdge(edge, points);
                }

                // Spline shapes fall back to end-point comparison, so their interior points are
                // not checked.
                case CurveGeometricalShape.SplineInternalPoints:
                {
                    return mappingServiceDefault.MapToGivenEdge(edge, points);
                }

                case CurveGeometricalShape.SplineControlPoints:
                {
                    return mappingServiceDefault.MapToGivenEdge(edge, points);
                }

                case CurveGeometricalShape.SplineByContinualTangent:
                {
                    return mappingServiceDefault.MapToGivenEdge(edge, points);
                }
                    
                // Unlisted shapes throw NotSupportedException rather than returning false, so a
                // new enum value needs a case here before such edges can be matched.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
