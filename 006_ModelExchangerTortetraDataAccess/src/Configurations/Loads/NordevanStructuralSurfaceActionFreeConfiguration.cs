/*
 * Configures the free surface action on the free-action base, which receives the type Guid, and
 * adds only a load case dependency and a Nordevan property Guid for Distribution.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Shared.Models.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    ///<inheritdoc/>
    public sealed class NordevanStructuralSurfaceActionFreeConfiguration : NordevanStructuralActionFreeBaseConfiguration<NordevanStructuralSurfaceActionFree>
    {
        /// <inheritdoc />
        public NordevanStructuralSurfaceActionFreeConfiguration() : base(new System.Guid("3E5FFA16-D1A4-4589-AD5A-4A0FC555E8B8"))
        {
            // No geometry type is listed, unlike the member-bound surface action, so the load case
            // is the only declared dependency.
            DependsOn(typeof(NordevanStructuralLoadCase));

            Property(p => p.Distribution).HasNordevanPropertyId(new System.Guid("77B38320-D8EF-444A-B97D-64EE94ACCD39"));
        }
    }
}
