/*
 * How temperature varies: Linear (0) or Constant, as StructuralCurveActionThermal.Variation holds
 * it.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum TemperatureVariation
    {
        Linear,
        Constant
    }
}
