/*
 * Two tags, MANUAL and NONE, with values 0 and 1.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CadBeamEccTypeTag
    {
        MANUAL,
        NONE
    }
}
