/*
 * Binds five material members to Nordevan property Guids: unit mass, E and G moduli, Poisson
 * coefficient and thermal expansion. It keeps StructuralName out of export and declares no
 * dependencies.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Libraries
{
    /// <inheritdoc />
    public sealed class NordevanStructuralMaterialConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralMaterial>
    {
        /// <inheritdoc />
        public NordevanStructuralMaterialConfiguration() : base(new System.Guid("77705284-EEB9-11D4-B450-00104BC3B531"))
        {

            // Each of the five members gets its own Guid. None of them recurs in the load
            // configurations, where Value and Direction reuse one Guid across several types.
            Property(instance => instance.UnitMass).HasNordevanPropertyId(new System.Guid("FD667020-AB1A-11D4-A0DA-0001029E5330"));
            Property(instance => instance.EModulus).HasNordevanPropertyId(new System.Guid("C7421D31-AF0C-11D4-BAE2-006008A4560F"));
            Property(instance => instance.GModulus).HasNordevanPropertyId(new System.Guid("EFE9E250-A71F-4CE9-8981-372A1AD5A321"));
            Property(instance => instance.PoissonCoefficient).HasNordevanPropertyId(new System.Guid("C7421D32-AF0C-11D4-BAE2-006008A4560F"));
            Property(instance => instance.ThermalExpansion).HasNordevanPropertyId(new System.Guid("0BE3B3D1-86F1-11D4-B3AC-00104BC3B531"));
            // StructuralName is excluded here just as in the cross-section configuration.
            Property(instance => instance.StructuralName).ShouldExportToNordevan(false);
        }
    }
}
