/*
 * Maps the thermal surface load to Nordevan on the common object base, so it sets its own
 * references. LoadCase is a Nordevan reference, Member2D a geometry reference and Member2DRegion
 * an optional geometry reference. It binds the variation, first value and top and bottom Z deltas
 * to property Guids and keeps ParentId out of export.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    /// <inheritdoc />
    public sealed class NordevanStructuralSurfaceActionThermalConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralSurfaceActionThermal>
    {
        /// <inheritdoc />
        public NordevanStructuralSurfaceActionThermalConfiguration() : base(new System.Guid("DE1557F2-839A-4816-899A-E8D6D84C1120"))
        {
            DependsOn(typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralSurfaceMemberRegion));

            ResemblesOf(typeof(StructuralSurfaceActionThermal));

            Property(instance => instance.LoadCase).SetIsNordevanReference();
            Property(instance => instance.Member2D).SetIsNordevanGeometryReference();
            // Only the region is marked optional, and Member2D uses the plain geometry reference.
            // The region type is still declared as a dependency above.
            Property(instance => instance.Member2DRegion).SetIsNordevanGeometryOptionalReference();

            Property(instance => instance.Variation).HasNordevanPropertyId(new System.Guid("49F80185-A4E5-11d4-A43A-000000000000"));
            // Value1 carries the same Guid that Value carries in the other load configurations.
            Property(instance => instance.Value1).HasNordevanPropertyId(new System.Guid("49F80183-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.DeltaZTop).HasNordevanPropertyId(new System.Guid("49F8018A-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.DeltaZBottom).HasNordevanPropertyId(new System.Guid("49F8018C-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.ParentId).ShouldExportToNordevan(false);
        }
    }
}
