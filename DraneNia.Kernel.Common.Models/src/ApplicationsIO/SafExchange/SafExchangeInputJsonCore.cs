using DraneNia.Kernel.Common.Models.ApplicationsIO.Shared;

namespace DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange
{
    public class SafExchangeInputJsonCore : SafExchangeInputJsonCoreBase
    {
        public string ModelFullPath { get; set; } = string.Empty;

        public string MappingRulesFileName { get; set; } = "MappingRules.json";

        public string RolledProfilesDatabaseFileName { get; set; } = "RolledProfilesDatabase.json";
    }
}
