/*
 * A single member, Gravity, which is therefore also the default value.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum GlobalCoordinateSystem
    {
        Gravity
    }
}
