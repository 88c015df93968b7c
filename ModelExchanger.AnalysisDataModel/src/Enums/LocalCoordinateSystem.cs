/*
 * Coordinate systems Global (0), Local (1) and Isl (2).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LocalCoordinateSystem
    {
        Global,
        Local,
        Isl
    }
}
