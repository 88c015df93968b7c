/*
 * Measures how far along a circular edge a point lies, as the arc length from the circle's Begin
 * point.
 */
using System;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class SectionCalculationOnCircleService : ISectionCalculationService
    {
        public Length Calculate(Point pointOnCurve, Curve<ICoordinate> edge)
        {
            var circle = (CircularBase)edge.ToGeometryCurve();
            Vector toBase = !(circle.Begin - circle.Center);
            Vector toPoint = !(pointOnCurve - circle.Center);

            // The scalar a is used as the cosine of the angle between the center-to-Begin and
            // center-to-point directions.
            double a = toBase | toPoint;
            // Clamping stops rounding values such as 1.0000001 from turning Acos into NaN; the
            // angle lies between 0 and π, so the length lies between 0 and π times the radius.
            double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, a)));
            double length = angle * circle.Radius;

            return Length.FromMeters(length);
        }
    }
}
