/*
 * Export options, constructed only inside this assembly and reached through the configuration's
 * Export property: a results selection and a strategy flag.
 */
using DraneNia.ThirdParty.SDK.ADM.Implementation;

namespace DraneNia.ThirdParty.SDK.ADM.Models
{
    public sealed class ThirdPartySdkExportConfiguration
    {
        internal ThirdPartySdkExportConfiguration()
        {
        }

        public ThirdPartySdkAdmResultsExport ResultsToInclude { get; set; }

        public bool ShouldApplyOneBeamNeighborhoodStrategy { get; set; }
    }
}
