/*
 * How a line load's value is spread: Uniform (0) or Constant (1).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CurveDistribution
    {
        Uniform,
        Constant
    }
}
