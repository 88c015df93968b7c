/*
 * Derived integration service for the Bimcloud desktop executable: it plugs the Bimcloud input and
 * output JSON types into the shared process integrator base and supplies the executable name.
 */
using DraneNia.Kernel.Common.Integration.Integration;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;

namespace DraneNia.Kernel.Common.Integration.Applications.Bimcloud
{
    public class BimcloudExchangeIntegrationService : ProcessIntegratorServiceBase<BimcloudExchangeIntegrationService,BimcloudInputJsonCore, BimcloudOutputJsonCore>
    {
        /// <summary>
        /// Returns only the file name. The base launches whatever ApplicationInput.ApplicationName
        /// holds, combined with ApplicationDirectory.
        /// </summary>
        public static string GetAppName()
        {
            return "DraneNia.Bimcloud.Wpf.exe";
        }
    }
}
