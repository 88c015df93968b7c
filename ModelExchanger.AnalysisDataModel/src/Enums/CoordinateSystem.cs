/*
 * Two systems, GCS and LCS; every other name is an alias of one of their values.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CoordinateSystem
    {
        GCS,
        LCS,
        Gcs = GCS,
        Global = GCS,
        Lcs = LCS,
        Local = LCS
    }
}
