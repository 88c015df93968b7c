/*
 * Configures project information under its own class Guid with the common configuration defaults,
 * except that Id is marked not to be exported.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Information;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.ModelInfo
{
    public class NordevanProjectInformationConfiguration : NordevanObjectCommonConfiguration<NordevanProjectInformation>
    {
        public NordevanProjectInformationConfiguration()
            : base(new Guid("48B7FE52-F274-429C-9A0D-1AD5A1D7C513"))
        {
            Property(instance => instance.Id).ShouldExportToNordevan(false);
        }
    }
}
