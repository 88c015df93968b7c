using System.Diagnostics;
using System.Threading.Tasks;
using DraneNia.ThirdParty.Business.Implementation.Integration;
using DraneNia.ThirdParty.Business.Implementation.Services.Runner;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.ThirdPartyConnector
{
    /// <summary>
    /// The connector that the analysis program starts with the file of the link's settings as its argument. It
    /// runs until it is ended: by the analysis program, or by itself once the analysis program is gone.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            using (var integrator = new ThirdPartyBusinessIntegrator())
            using (var runner = integrator.GetService<IThirdPartyConnectorRunner>())
            {
                if (integrator.GetService<IAppSettingsService>().IsEnabled(integrator.GetService<IThirdPartyConstants>().ThirdPartyConnectorAppSettingsLaunchDebugger))
                {
                    Debugger.Launch();
                }

                var settings = integrator.GetService<IJsonService>().ReadJson<ApiCommunicatorSettings>(args[0]);
                return runner.RunAsync(settings, () => new TaskCompletionSource<object>().Task).GetAwaiter().GetResult();
            }
        }
    }
}
