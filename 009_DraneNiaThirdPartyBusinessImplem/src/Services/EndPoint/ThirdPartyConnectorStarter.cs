/*
 * Launches the connector executable for a session. Start first writes the communicator settings as
 * JSON to a path chosen by the path maker. It then starts the connector from the given folder,
 * passing the quoted JSON path as its only argument, with that folder as the working directory.
 * The two-argument overload always hides the window.
 */
using System.Diagnostics;
using System.IO;
using GarveNor.Events;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
    internal sealed class ThirdPartyConnectorStarter : IThirdPartyConnectorStarter
    {
        /// <summary>
        /// Despite its name, this is the JSON service used to write the communicator settings file.
        /// </summary>
        private readonly IJsonService apiConfigMaker;
        private readonly IEndPointPathMaker pathMaker;
        private readonly IThirdPartyConstants constants;
        private readonly IEventService eventService;
        private readonly IProcessService processService;

        public ThirdPartyConnectorStarter(IJsonService apiConfigMaker, IEndPointPathMaker pathMaker, IThirdPartyConstants constants, IEventService eventService, IProcessService processService)
        {
            this.apiConfigMaker = apiConfigMaker;
            this.pathMaker = pathMaker;
            this.constants = constants;
            this.eventService = eventService;
            this.processService = processService;
        }

        public Process Start(ApiCommunicatorSettings config, string thirdPartyDllFullPath, bool shouldHideWindow)
        {
            eventService.Trace();

            var apiConfigPath = pathMaker.DeterminePathForConnectorSettings(config);
            // The settings file must exist before the process starts, because the connector
            // receives only its path.
            apiConfigMaker.WriteJson(apiConfigPath, config);

            var procStart = new ProcessStartInfo
            {
                FileName = Path.Combine(thirdPartyDllFullPath, constants.ThirdPartyConnectorExeFileName),
                Arguments = EscapeArgumentsString(apiConfigPath),
                WindowStyle = (true == shouldHideWindow) ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                WorkingDirectory = thirdPartyDllFullPath
            };

            eventService.Info("Starting " + procStart.FileName + " with arguments " + procStart.Arguments);

            return processService.Start(procStart);
        }

        public Process Start(ApiCommunicatorSettings settings, string thirdPartyConnectorExecutableFolder)
        {
            return Start(settings, thirdPartyConnectorExecutableFolder, true);
        }

        private string EscapeArgumentsString(string inputJsonPath)
        {
            // Wrapping the path in quotes keeps it a single argument when it contains spaces, e.g.
            // C:\My Temp\cfg.json is passed as "C:\My Temp\cfg.json".
            return "\"" + inputJsonPath + "\"";
        }
    }
}
