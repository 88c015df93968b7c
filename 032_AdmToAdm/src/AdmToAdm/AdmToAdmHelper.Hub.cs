/*
 * Turns the native character pointer for the test data file into a managed string, read up to its
 * terminating null, or into null when the pointer is null. It then forwards that string, the start
 * configuration and the production flag to the service's StartHubClient.
 */
using DraneNia.AdmToAdm.AdmSignalR.Models;
using DraneNia.AdmToAdm.Integration.Tortetra;

namespace AdmToAdm
{
    public partial class AdmToAdmHelper
    {
        private static unsafe AdmToAdmHubClientStartResult StartHubClientManaged(AdmToAdmHubClientStartConfig config, AdmToAdmSignalRService service, char* testDataFilePath, bool isProduction)
        {
            return service.StartHubClient(config, testDataFilePath == null ? null : new string(testDataFilePath), isProduction);
        }
    }
}
