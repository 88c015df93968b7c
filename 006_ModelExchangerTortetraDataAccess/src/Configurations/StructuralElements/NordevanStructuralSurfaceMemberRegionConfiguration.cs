/*
 * Maps surface member regions to a Nordevan object type with the same two dependencies as
 * openings. ParentId is not exported, and Thickness, Alignment and EccentricityEz get property
 * Guids. Material is a plain reference and Member2D a geometry reference.
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    [UsedImplicitly]
    public sealed class NordevanStructuralSurfaceMemberRegionConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralSurfaceMemberRegion>
    {
        public NordevanStructuralSurfaceMemberRegionConfiguration() : base(new System.Guid("574D0077-2B60-47EB-AF81-F06E54C7BB1A"))
        {
            DependsOn(typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralPointConnectionAsInternalNode));

            Property(instance => instance.ParentId)
                .ShouldExportToNordevan(false);
            Property(instance => instance.Thickness)
                .HasNordevanPropertyId(new System.Guid("82644AB6-D9DD-4636-B771-C6ED05FA9171"));
            Property(instance => instance.Alignment)
                .HasNordevanPropertyId(new System.Guid("54DE517C-F821-4fda-9D7C-4E552CA89126"));
            // This Guid is written with lowercase letters here and uppercase in the surface member
            // configuration; System.Guid parsing ignores case, so both denote the same id.
            Property(instance => instance.EccentricityEz)
                .HasNordevanPropertyId(new System.Guid("92FAA4D4-FE27-49ea-9D21-91A7EC47E12E"));
            Property(instance => instance.Material)
                .SetIsNordevanReference();
            Property(instance => instance.Member2D)
                .SetIsNordevanGeometryReference();
        }
    }
}
