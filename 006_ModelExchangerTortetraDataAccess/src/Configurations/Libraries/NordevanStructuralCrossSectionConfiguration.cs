/*
 * Maps the structural cross-section onto Nordevan. It gives the section a reference to its
 * material and property Guids for form code and description id, and keeps two name members out of
 * export.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Libraries
{
    /// <inheritdoc />
    public sealed class NordevanStructuralCrossSectionConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralCrossSection>
    {
        /// <inheritdoc />
        public NordevanStructuralCrossSectionConfiguration() : base(new System.Guid("2127A9B3-36BD-11D4-B337-00104BC3B531"))
        {
            // The material type is declared as a dependency next to Material being marked as a
            // Nordevan reference. The point moment on beam pairs its load case dependency with a
            // LoadCase reference in the same way.
            DependsOn(typeof(NordevanStructuralMaterial));
            Property(instance => instance.Material).SetIsNordevanReference();
            Property(instance => instance.FormCode).HasNordevanPropertyId(new System.Guid("7ACE87D1-E095-11D4-AE45-000000000000"));
            Property(instance => instance.DescriptionId).HasNordevanPropertyId(new System.Guid("C81787D5-910F-459e-AA80-56BA4A15FAD5"));
            // StructuralName and GeneralCssDefinitionName are both set not to export, and the
            // material configuration does the same for its own StructuralName.
            Property(instance => instance.StructuralName).ShouldExportToNordevan(false);
            Property(instance => instance.GeneralCssDefinitionName).ShouldExportToNordevan(false);
        }
    }
}
