/*
 * Maps surface connections to a Nordevan object type that depends on surface members and regions.
 * Member2D is a geometry reference, Member2DRegion the optional form of one, and Subsoil a plain
 * reference. ParentId is kept out of the export.
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    [UsedImplicitly]
    public sealed class NordevanStructuralSurfaceConnectionConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralSurfaceConnection>
    {
        public NordevanStructuralSurfaceConnectionConfiguration() : base(new System.Guid("1F4C3BA2-9235-4C0B-A940-4C72C9B59C30"))
        {
            DependsOn(typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralSurfaceMemberRegion));

            Property(instance => instance.Member2D)
                .SetIsNordevanGeometryReference();

            // This uses the optional variant of the geometry reference, unlike Member2D above.
            Property(instance => instance.Member2DRegion)
                .SetIsNordevanGeometryOptionalReference();

            Property(instance => instance.Subsoil)
                .SetIsNordevanReference();

            Property(instance => instance.ParentId)
                .ShouldExportToNordevan(false);
        }
    }
}
