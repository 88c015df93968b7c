using DraneNia.Kernel.Common.Models.ApplicationsIO.Shared;

namespace DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange
{
    public class SafExchangeInputJsonCore : SafExchangeInputJsonCoreBase
    {
        public string ModelFullPath { get; set; } = string.Empty;

        /// <summary>
        /// The model to open is the host's ADM JSON (ModelFullPath), not a SAF file that the user picks.
        /// </summary>
        public bool IsAdmModel { get; set; }

        /// <summary>
        /// The host exports the model with its results.
        /// </summary>
        public bool DoExportResults { get; set; }

        public string MappingRulesFileName { get; set; } = "MappingRules.json";

        public string RolledProfilesDatabaseFileName { get; set; } = "RolledProfilesDatabase.json";
    }
}
