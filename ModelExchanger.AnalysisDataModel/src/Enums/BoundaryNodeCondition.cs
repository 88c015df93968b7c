/*
 * Two conditions on whether boundary nodes may be modified: the last only, or neither.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum BoundaryNodeCondition
    {
        LastNodeModifiable,
        BothNodesNonModifiable
    }
}
