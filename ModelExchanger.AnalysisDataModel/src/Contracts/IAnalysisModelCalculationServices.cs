using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel.Contracts
{
    /// <summary>
    /// Which items a calculation service works on.
    /// </summary>
    public enum CalculationControl
    {
        CalculateAll
    }

    /// <summary>
    /// Calculates the lengths of the curve members of a model.
    /// </summary>
    public interface ILengthCalculationService
    {
        void CalculateLengths(AnalysisModel model, CalculationControl control = CalculationControl.CalculateAll);
    }

    /// <summary>
    /// Calculates the areas of the surface members of a model.
    /// </summary>
    public interface IAreaCalculationService
    {
        void CalculateAreas(AnalysisModel model, CalculationControl control = CalculationControl.CalculateAll);
    }

    /// <summary>
    /// Puts a model into the given local coordinate system.
    /// </summary>
    public interface IAnalysisModelLocalCoordinateSystemTransformationService
    {
        void Transform(AnalysisModel model, LocalCoordinateSystem localCoordinateSystem);
    }
}
