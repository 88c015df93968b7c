/*
 * Maps surface action distributions to a Nordevan object type. The constructor lists four
 * dependencies: ribs, curve edges, openings and regions. It then assigns property Guids to the
 * load settings, Layer and the local coordinate system group. LCSTypeDefault reuses the LCSType
 * Guid, but only LCSTypeDefault is flagged with SetIsWriteToTortetra(false).
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    [UsedImplicitly]
    public sealed class NordevanStructuralSurfaceActionDistributionConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralSurfaceActionDistribution>
    {
        public NordevanStructuralSurfaceActionDistributionConfiguration()
            : base(new System.Guid("7B422CC0-6394-403b-8386-1584D5E5E4FD"))
        {
            DependsOn(typeof(NordevanStructuralCurveMemberRib),
                typeof(NordevanStructuralCurveEdge),
                typeof(NordevanStructuralSurfaceMemberOpening),
                typeof(NordevanStructuralSurfaceMemberRegion));

            // The load panel type, load direction, node, edge and beam type selections and the
            // load transfer method each get a distinct Guid.
            Property(instance => instance.LoadPanelsType)
                .HasNordevanPropertyId(new System.Guid("C8983825-6D71-48a4-9463-FFD8E34E7E9D"));
            Property(instance => instance.LoadDirection)
                .HasNordevanPropertyId(new System.Guid("1BAB9B24-06D8-4534-9829-31C33A8414DC"));
            Property(instance => instance.TypeSelectionNodes)
                .HasNordevanPropertyId(new System.Guid("3E92C6E0-B199-4132-A489-1308AD7A76F6"));
            Property(instance => instance.TypeSelectionEdges)
                .HasNordevanPropertyId(new System.Guid("0D503EFB-CE24-4cc5-A802-3722464AA5A1"));
            Property(instance => instance.TypeSelectionBeams)
                .HasNordevanPropertyId(new System.Guid("45307C01-416A-4eb6-A4C5-185B77C9D9AA"));
            Property(instance => instance.LoadTransferMethod)
                .HasNordevanPropertyId(new System.Guid("86690B53-5265-490D-B1A3-3E78304F32B2"));
            Property(instance => instance.Layer)
                .HasNordevanPropertyId(new System.Guid("35E4A750-E358-11D4-AE4C-000000000000"));

            // These LCS Guids are identical to those in the surface member configuration, so both
            // element kinds use the same property ids for the LCS type, slab axis, rotation and
            // the three vectors.
            Property(instance => instance.LCSType)
                .HasNordevanPropertyId(new System.Guid("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F"));
            Property(instance => instance.SlabLocalAxis)
                .HasNordevanPropertyId(new System.Guid("CF40AB76-1538-4aaa-9E12-A5590CCE6921"));
            Property(instance => instance.LCSRotation)
                .HasNordevanPropertyId(new System.Guid("C118B81C-1220-4eb5-8E44-1E07C8E9FCFE"));
            Property(instance => instance.LCSVectX)
                .HasNordevanPropertyId(new System.Guid("B2A52058-32CC-490e-A29E-814A2EEB376F"));
            Property(instance => instance.LCSVectY)
                .HasNordevanPropertyId(new System.Guid("97A685A1-5C11-44e2-BA33-AE193439F393"));
            Property(instance => instance.LCSVectZ)
                .HasNordevanPropertyId(new System.Guid("6BF4038A-2BF8-4d47-A85B-6A038F5ED063"));
            // This is declared after LCSType with the same Guid. The SetIsWriteToTortetra(false)
            // call is the only setting that separates the two, so removing it would leave both
            // properties without that flag on one id.
            Property(instance => instance.LCSTypeDefault)
                .HasNordevanPropertyId(new System.Guid("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F")) //the same id as in a previews property as this is hack
                .SetIsWriteToTortetra(false);
        }
    }
}
