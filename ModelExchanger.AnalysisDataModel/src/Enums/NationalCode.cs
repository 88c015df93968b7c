/*
 * Two national codes, ENV (0) and DIN (1).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum NationalCode
    {
        ENV,
        DIN
    }
}
