/*
 * Two curve behaviours, Tensile (0) and ThreeD (1), with distinct values.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CurveBehaviour
    {
        Tensile,
        ThreeD
    }
}
