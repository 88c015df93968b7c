/*
 * Maps openings in surface members to a Nordevan object type. It depends on surface members and
 * internal nodes, keeps ParentId out of the export and marks Member2D as a geometry reference.
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    [UsedImplicitly]
    public sealed class NordevanStructuralSurfaceMemberOpeningConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralSurfaceMemberOpening>
    {
        public NordevanStructuralSurfaceMemberOpeningConfiguration() : base(new System.Guid("EBA9B148-F564-4DB1-9E2D-F1937FFA4523"))
        {
            DependsOn(typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralPointConnectionAsInternalNode));

            // The same ParentId exclusion appears in the region, connection and surface member
            // configurations.
            Property(instance => instance.ParentId)
                .ShouldExportToNordevan(false);
            Property(instance => instance.Member2D)
                .SetIsNordevanGeometryReference();
        }
    }
}
