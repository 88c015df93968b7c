/*
 * Maps a structural curve edge of a surface member to and from TORTETRA, with Member2D mapped as a
 * geometry reference and ParentId kept out of export.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    using System;

    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <inheritdoc />
    public sealed class NordevanStructuralCurveEdgeConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralCurveEdge>
    {
        /// <inheritdoc />
        public NordevanStructuralCurveEdgeConfiguration()
            : base(new Guid("4FCA60AD-9308-468B-BD02-3D4E17830029"))
        {
            // The internal-node type is a dependency too, and its own configuration depends on the
            // surface, curve and rib member types.
            DependsOn(
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralPointConnectionAsInternalNode));

            Property(instance => instance.Member2D)
                .SetIsNordevanGeometryReference();

            Property(instance => instance.ParentId).ShouldExportToNordevan(false);
        }
    }
}
