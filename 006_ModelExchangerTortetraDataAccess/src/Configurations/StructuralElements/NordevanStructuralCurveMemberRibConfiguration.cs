/*
 * Maps a rib curve member to and from TORTETRA on top of the shared curve-member base, which
 * supplies its class id and common properties. This configuration adds an alternate class id and a
 * Member2D geometry link. It also adds single-value rib settings and three groups of width values.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    using System;

    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <inheritdoc />
    public sealed class NordevanStructuralCurveMemberRibConfiguration : NordevanStructuralCurveMemberBaseConfiguration<NordevanStructuralCurveMemberRib>
    {
        /// <inheritdoc />
        public NordevanStructuralCurveMemberRibConfiguration()
        {
            // Listing the curve member type here ties ribs into a chain: the internal-node
            // configuration depends on this rib type, and the curve edge configuration depends on
            // the internal node.
            DependsOn(
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralCurveMember));

            // Registers a second class id for this type besides the one set by the base
            // constructor.
            HasAlternateNordevanClassId(new Guid("7A8DFCE7-6B96-4E69-9DD1-7FA07B0E70AB"));

            // Member2D is read as a geometry reference but never written back to TORTETRA.
            Property(instance => instance.Member2D)
                .SetIsNordevanGeometryReference()
                .SetIsWriteToTortetra(false);

            // EffectiveWidth, TypeOfConnection, Alignment and Position are single values with
            // their own ids. The groups below each hold a width and a length, both for forces and
            // for checks.
            Property(instance => instance.EffectiveWidth).HasNordevanPropertyId(new Guid("E590E9DE-6EB7-4fdd-899F-5DD2D3C83C3D"));
            Property(instance => instance.TypeOfConnection).HasNordevanPropertyId(new Guid("6002DBF3-63C1-4333-BBE5-A7503C053790"));
            Property(instance => instance.Alignment).HasNordevanPropertyId(new Guid("52FA6512-04F3-4d91-B380-0D4EF0FB41F3"));
            Property(instance => instance.Position).HasNordevanPropertyId(new Guid("D590E9DE-6EB7-4fdd-899F-5DD2D3C83C3D"));
            Property(instance => instance.WidthLeftForForces).HasNordevanPropertyId(new Guid("900EC63C-EC31-4030-80FE-12F4DAE0D409"));
            Property(instance => instance.WidthLeftForCheck).HasNordevanPropertyId(new Guid("DDA1A686-3E7F-4dab-A515-5182097D8C14"));
            Property(instance => instance.WidthLeftForForcesLength).HasNordevanPropertyId(new Guid("612AB424-CB97-4f33-BDA8-42139D8D0788"));
            Property(instance => instance.WidthLeftForCheckLength).HasNordevanPropertyId(new Guid("10D7F77F-25A8-447a-8ACB-CCB9D45035F4"));

            // The right-side group mirrors the left-side group with four values of its own.
            Property(instance => instance.WidthRightForForces).HasNordevanPropertyId(new Guid("A00EC63C-EC31-4030-80FE-12F4DAE0D409"));
            Property(instance => instance.WidthRightForCheck).HasNordevanPropertyId(new Guid("EDA1A686-3E7F-4dab-A515-5182097D8C14"));
            Property(instance => instance.WidthRightForForcesLength).HasNordevanPropertyId(new Guid("712AB424-CB97-4f33-BDA8-42139D8D0788"));
            Property(instance => instance.WidthRightForCheckLength).HasNordevanPropertyId(new Guid("20D7F77F-25A8-447a-8ACB-CCB9D45035F4"));

            // The whole-width group follows the same four-value layout as the left and right
            // groups.
            Property(instance => instance.WidthForForces).HasNordevanPropertyId(new Guid("900EC63C-EC31-4030-80FE-12F4DAE0D409"));
            Property(instance => instance.WidthForCheck).HasNordevanPropertyId(new Guid("DDA1A686-3E7F-4dab-A515-5182097D8C14"));
            Property(instance => instance.WidthForForcesLength).HasNordevanPropertyId(new Guid("612AB424-CB97-4f33-BDA8-42139D8D0788"));
            Property(instance => instance.WidthForCheckLength).HasNordevanPropertyId(new Guid("10D7F77F-25A8-447a-8ACB-CCB9D45035F4"));
        }
    }
}
