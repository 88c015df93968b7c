/*
 * Ways to set a curve's local axes; IsGeneral is true only for InFlow and AlongX.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CurveLCSType
    {
        YByPoint,
        YByVector,
        ZByPoint,
        ZByVector,
        InFlow,
        AlongX,
        CoordinatesVect3d
    }
}
