// Stand-in for the host engineering application behind its automation library (EnvESA80): its analysis data
// model (ADM) service.
using EnvESA80;

namespace EsaHost
{
    public sealed partial class EsaApplication
    {
        public TEnvESAApp_Errors CreateAnalyticalDataModelService(TEnvESA_ADMServiceMode serviceMode, out string bsFullStartURL, out string bsHubName)
        {
            bsFullStartURL = bsHubName = string.Empty;
            return TEnvESAApp_Errors.eErrFail;
        }

        public TEnvESAApp_Errors StopAnalyticalDataModelService(TEnvESA_ADMServiceCloseMode closeMode) => TEnvESAApp_Errors.eErrFail;
    }
}
