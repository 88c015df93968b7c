/*
 * Copies export choices from an ADM configuration onto the SDK's result and export setting
 * objects, changing them in place. Both methods pass their arguments through Guard before touching
 * anything.
 */
using GarveNor.CodeContracts;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Models.Commands;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation
{
    internal sealed class ThirdPartySdkAdmConfigurationProcessor : IThirdPartySdkAdmConfigurationProcessor
    {
        void IThirdPartySdkAdmConfigurationProcessor.ApplyConfigurationToApiResultSetting(ApiResultSetting apiResultSetting, ThirdPartySdkAdmConfiguration configuration)
        {
            Guard.IsNotNull(apiResultSetting, nameof(apiResultSetting));
            Guard.IsNotNull(configuration, nameof(configuration));

            // Results export is on whenever ResultsToInclude holds anything other than None. The
            // next two lines pick the individual kinds by flag, so InternalForces1D alone gives
            // true, true, false.
            apiResultSetting.IsExportResults = configuration.Export.ResultsToInclude != ThirdPartySdkAdmResultsExport.None;
            apiResultSetting.IsExportInternalForces1D = configuration.Export.ResultsToInclude.HasFlag(ThirdPartySdkAdmResultsExport.InternalForces1D);
            apiResultSetting.IsExportInternalForces2DOnEdge = configuration.Export.ResultsToInclude.HasFlag(ThirdPartySdkAdmResultsExport.InternalForcesOn2DEdge);
        }

        void IThirdPartySdkAdmConfigurationProcessor.ApplyConfigurationToApiExportSetting(ApiExportSetting apiExportSetting, ThirdPartySdkAdmConfiguration configuration)
        {
            Guard.IsNotNull(apiExportSetting, nameof(apiExportSetting));
            Guard.IsNotNull(configuration, nameof(configuration));

            apiExportSetting.IsOneBeamNeighborhoodStrategy = configuration.Export.ShouldApplyOneBeamNeighborhoodStrategy;
        }
    }
}
