/*
 * Types of one-dimensional member, from ColumnWall (0) to Null (3).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Member1DType
    {
        ColumnWall,
        Rib,
        MRib,
        Null
    }
}
