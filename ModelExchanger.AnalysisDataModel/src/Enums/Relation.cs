/*
 * Two relations, Normal_member_of_group (0) and Or (1).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Relation
    {
        Normal_member_of_group,
        Or
    }
}
