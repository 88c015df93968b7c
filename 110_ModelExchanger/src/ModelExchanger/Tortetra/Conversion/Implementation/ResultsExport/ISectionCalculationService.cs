/*
 * Contract that computes, as a UnitsNet Length, a section value for a point lying on an edge
 * curve.
 */
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface ISectionCalculationService
    {
        Length Calculate(Point pointOnCurve, Curve<ICoordinate> edge);
    }
}
