/*
 * Launches, or reuses, a third-party executable and hands it its communication settings.
 * StartThirdParty first writes the settings as JSON to ThirdPartyExeInput.json. It then looks for
 * a running process whose name matches the executable's file name without extension and starts a
 * new one only if none is found. The new process receives the quoted JSON path and any extra
 * parameters as its arguments. The running check and kill are delegated to the process service.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System.Diagnostics;
    using System.IO;

    using GarveNor.Events;
    using DraneNia.ThirdParty.Business.Implementation.Models.Input;
    using DraneNia.ThirdParty.SDK.Services.Utils;

    internal sealed class ThirdPartyStarter : IThirdPartyStarter
    {
        private readonly IJsonService jsonService;
        private readonly IThirdPartyPathMaker pathMaker;
        private readonly IProcessService processService;
        private readonly IEventService eventService;

        public ThirdPartyStarter(IJsonService jsonService, IThirdPartyPathMaker pathMaker, IProcessService processService, IEventService eventService)
        {
            this.jsonService = jsonService;
            this.pathMaker = pathMaker;
            this.processService = processService;
            this.eventService = eventService;
        }

        public Process StartThirdParty(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            var inputJsonPath = this.pathMaker.ThirdPartyExeInputJson(input, uniqueId);
            // The JSON is written even when an existing process is reused below.
            this.jsonService.WriteJson(inputJsonPath, this.pathMaker.CreateApiConfiguration(input, uniqueId));

            // For example, "bin/Tool.exe" becomes "Tool", the form process lookups by name expect.
            var exeFileName = Path.GetFileNameWithoutExtension(input.ExeFullPath);
            var process = this.processService.GetProcessByName(exeFileName);
            if (process == null)
            {
                // With the JSON path "w/abc/ThirdPartyExeInput.json" and extra parameters "-v",
                // the argument string is "\"w/abc/ThirdPartyExeInput.json\" -v".
                var processStartInfo = new ProcessStartInfo(
                    input.ExeFullPath,
                    $"{this.PrepareInputPath(inputJsonPath)}{this.PrepareAdditionalCommandLineParams(input.AdditionalCommandLineParams)}"
                )
                {
                    CreateNoWindow = false,
                    UseShellExecute = true,
                };

                process = this.processService.Start(processStartInfo);

                // A failed start is logged and reported to the caller as null rather than as an
                // exception.
                if (process == null)
                {
                    this.eventService.Publish(LogEvent.Error($"Failed to start third party application '{input.ExeFullPath}'"));
                    return null;
                }
            }

            return process;
        }

        private string PrepareInputPath(string inputJsonPath)
        {
            // The quotes keep a path that contains spaces as a single argument.
            return '"' + inputJsonPath + '"';
        }

        private string PrepareAdditionalCommandLineParams(string additionalCommandLineParams)
        {
            // Blank or whitespace-only parameters add nothing. Otherwise the leading space
            // separates them from the quoted path.
            if (string.IsNullOrWhiteSpace(additionalCommandLineParams) == false)
            {
                return ' ' + additionalCommandLineParams;
            }

            return string.Empty;
        }

        public bool IsExecutingProcessWorking(Process thirdPartyProcess)
        {
            return this.processService.IsProcessExecuting(thirdPartyProcess);
        }

        public void KillWorkingProcess(Process thirdPartyProcess)
        {
            this.processService.Kill(thirdPartyProcess);
        }
    }
}
