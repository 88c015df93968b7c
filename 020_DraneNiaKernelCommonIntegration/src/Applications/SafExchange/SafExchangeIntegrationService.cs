/*
 * Derived integration service for the SafExchange desktop executable: it reuses the generic
 * process integrator base with the SafExchange input and output JSON types and names the
 * executable.
 */
using DraneNia.Kernel.Common.Integration.Integration;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;


namespace DraneNia.Kernel.Common.Integration.Applications.SafExchange
{
    public class SafExchangeIntegrationService : ProcessIntegratorServiceBase<SafExchangeIntegrationService, SafExchangeInputJsonCore, SafExchangeOutputJsonCore>
    {
        public static string GetAppName()
        {
            return "DraneNia.SafExchange.Wpf.exe";
        }
    }
}
