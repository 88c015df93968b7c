/*
 * Maps the load group to its class id and maps its type, relation and load values to property ids.
 * It declares no dependencies of its own, while load cases list it as theirs.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralLoadGroupConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralLoadGroup>
    {
        public NordevanStructuralLoadGroupConfiguration()
            : base(new Guid("F9D4AA72-49D5-11D4-A3CF-000000000000"))
        {
            Property(instance => instance.LoadGroupType).HasNordevanPropertyId(new Guid("49F9F892-83EC-11d4-B37D-000000000000"));
            Property(instance => instance.Relation).HasNordevanPropertyId(new Guid("49F9F891-83EC-11d4-B37D-000000000000"));
            Property(instance => instance.Load).HasNordevanPropertyId(new Guid("49F9F896-83EC-11d4-B37D-000000000000"));
        }
    }
}
