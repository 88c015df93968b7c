/*
 * Rib alignments Middle (0) and Center (1), which are distinct values.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum RibAlignment
    {
        Middle,
        Center
    }
}
