/*
 * Maps a point connection used as an internal node to and from TORTETRA. It registers the same
 * class id as the point connection configuration, plus an alternate one.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    using System;

    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <inheritdoc />
    public sealed class NordevanStructuralPointConnectionAsInternalNodeConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralPointConnectionAsInternalNode>
    {
        /// <inheritdoc />
        public NordevanStructuralPointConnectionAsInternalNodeConfiguration()
            : base(new Guid("39A7F468-A0D4-4DFF-8E5C-5843E1807D13"))
        {
            HasAlternateNordevanClassId(new Guid("67a7e597-9270-4453-9919-32fd73558192"));

            // Depends on the curve, rib, surface and point connection types, while the curve edge
            // configuration depends on this one.
            DependsOn(
                typeof(NordevanStructuralCurveMember),
                typeof(NordevanStructuralCurveMemberRib),
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralPointConnection));
        }
    }
}
