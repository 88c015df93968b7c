/*
 * Configures the surface action through the structural action base, which receives the type Guid.
 * It depends on the surface member, its region, the surface action distribution and the load case.
 * It marks the three Member2D reference members as geometry references, binds Value and Location
 * to Nordevan property Guids and keeps ParentId out of export.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    ///<inheritdoc/>
    public sealed class NordevanStructuralSurfaceActionConfiguration : NordevanStructuralActionBaseConfiguration<NordevanStructuralSurfaceAction>
    {
        /// <inheritdoc />
        public NordevanStructuralSurfaceActionConfiguration() : base(new System.Guid("BC16B3CA-F464-11D4-94D3-000000000000"))
        {
            DependsOn(typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralSurfaceMemberRegion),
                typeof(NordevanStructuralSurfaceActionDistribution),
                typeof(NordevanStructuralLoadCase));

            ResemblesOf(typeof(StructuralSurfaceAction));

            // All three references use SetIsNordevanGeometryReference, not the optional variant
            // the thermal configuration uses for its region.
            Property(p => p.Member2DReference).SetIsNordevanGeometryReference();
            Property(p => p.Member2DRegionReference).SetIsNordevanGeometryReference();
            Property(p => p.Member2DDistributionReference).SetIsNordevanGeometryReference();
            Property(instance => instance.Value).HasNordevanPropertyId(new System.Guid("49F80183-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Location).HasNordevanPropertyId(new System.Guid("F68C16F1-8E6D-11d4-A419-000000000000"));
            // ParentId is kept out of export here, as in the thermal load and rigid cross
            // configurations.
            Property(instance => instance.ParentId).ShouldExportToNordevan(false);
        }
    }
}
