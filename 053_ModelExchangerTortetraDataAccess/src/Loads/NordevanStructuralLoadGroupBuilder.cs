/*
 * Builds NordevanStructuralLoadGroup models with no configurable state. Apart from the inherited
 * Id and Name, every group is Permanent, has load kind Environment and has relation
 * Normal_member_of_group. The load case builder in this folder constructs one of these as its
 * default group.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralLoadGroupBuilder : BuilderBase<NordevanStructuralLoadGroup, NordevanStructuralLoadGroupBuilder>
    {
        protected override string NamePrefix { get; } = "LG";

        protected override NordevanStructuralLoadGroup CreateModel()
        {
            NordevanStructuralLoadGroup structuralLoadGroup = new NordevanStructuralLoadGroup();
            structuralLoadGroup.Name = Name;
            structuralLoadGroup.LoadGroupType = LoadGroupType.Permanent;
            structuralLoadGroup.Load = Load.Environment;
            structuralLoadGroup.Relation = Relation.Normal_member_of_group;
            structuralLoadGroup.Id = Id;
            return structuralLoadGroup;
        }
    }
}
