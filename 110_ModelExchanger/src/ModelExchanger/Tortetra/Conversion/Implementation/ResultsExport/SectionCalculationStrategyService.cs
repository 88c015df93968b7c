/*
 * Picks a section calculation from the model edge's geometrical shape. Lines use the straight
 * distance from the start node. Arc3Points, Arc and CircleCenterPoint edges use the arc length on
 * the circle. The two calculators are injected, and the call is forwarded unchanged.
 */
using System;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class SectionCalculationStrategyService : ISectionCalculationService
    {
        /// <summary>
        /// Both fields share one interface, so constructor argument order decides which calculator
        /// handles lines and which handles circles.
        /// </summary>
        private readonly ISectionCalculationService sectionCalculationOnLineService;
        private readonly ISectionCalculationService sectionCalculationOnCircleService;

        public SectionCalculationStrategyService(ISectionCalculationService sectionCalculationOnLineService,
            ISectionCalculationService sectionCalculationOnCircleService)
        {
            this.sectionCalculationOnLineService = sectionCalculationOnLineService;
            this.sectionCalculationOnCircleService = sectionCalculationOnCircleService;
        }

        public Length Calculate(Point pointOnCurve, Curve<ICoordinate> edge)
        {
            switch (edge.GeometricalShape)
            {
                case CurveGeometricalShape.Line:
                {
                    return sectionCalculationOnLineService.Calculate(pointOnCurve, edge);
                }
                    
                case CurveGeometricalShape.Arc3Points:
                {
                    return sectionCalculationOnCircleService.Calculate(pointOnCurve, edge);
                }

                // Arc goes to the circle calculator here, whereas edge matching handles Arc by its
                // end points.
                case CurveGeometricalShape.Arc:
                {
                    return sectionCalculationOnCircleService.Calculate(pointOnCurve, edge);
                }

                case CurveGeometricalShape.CircleCenterPoint:
                {
                    return sectionCalculationOnCircleService.Calculate(pointOnCurve, edge);
                }

                // CircleEnclosingPoints and the spline shapes, which edge matching does accept,
                // throw NotSupportedException here.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
