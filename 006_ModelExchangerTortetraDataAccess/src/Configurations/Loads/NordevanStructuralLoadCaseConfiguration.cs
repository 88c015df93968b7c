/*
 * Maps the load case to its Nordevan class. Its single dependency, the load group type, matches
 * the LoadGroup reference. Description, action type, load type and duration are mapped to fixed
 * property ids.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralLoadCaseConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralLoadCase>
    {
        public NordevanStructuralLoadCaseConfiguration()
            : base(new Guid("0908D21F-481F-11D4-AB84-00C06C452330"))
        {
            DependsOn(typeof(NordevanStructuralLoadGroup));

            // Load combinations and the thermal, generated surface and point actions list
            // NordevanStructuralLoadCase in DependsOn, while the load case in turn depends only on
            // load groups.
            Property(instance => instance.LoadGroup).SetIsNordevanReference();
            Property(instance => instance.Description).HasNordevanPropertyId(new Guid("11D48DC8-E0F4-11d4-A482-00C06C542707"));
            Property(instance => instance.ActionType).HasNordevanPropertyId(new Guid("11D48DC0-E0F4-11d4-A482-00C06C542707"));
            Property(instance => instance.LoadType).HasNordevanPropertyId(new Guid("11D48DC1-E0F4-11d4-A482-00C06C542707"));
            Property(instance => instance.Duration).HasNordevanPropertyId(new Guid("AA694ED6-83EA-11d4-B37D-000000000000"));
        }
    }
}
