/*
 * Configures how model information objects map to a Nordevan object type. It passes a fixed type
 * Guid to the base and flags both OriginalLocalCoordinateSystem and Id with
 * ShouldExportToNordevan(false).
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Information;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.ModelInfo
{
    [UsedImplicitly]
    public class NordevanModelInformationConfiguration : NordevanObjectCommonConfiguration<NordevanModelInformation>
    {
        public NordevanModelInformationConfiguration() : base(new System.Guid("CB23B6E9-630A-11D4-A3F1-000000000000"))
        {
            Property(instance => instance.OriginalLocalCoordinateSystem)
                .ShouldExportToNordevan(false);
            Property(instance => instance.Id)
                .ShouldExportToNordevan(false);
        }
    }
}
