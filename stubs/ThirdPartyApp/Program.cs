// Stand-in for a third-party program started by the main engineering program (with the file of its link as
// first argument). Run as: ThirdPartyApp.exe LINK_FILE APP_ID VERB ARGUMENTS... Its verbs:
//   roundtrip MODEL_IN MODEL_OUT  sends the ADM JSON model MODEL_IN, reads the program's model back into MODEL_OUT,
//                                 has the project saved and shuts the program down;
//   open PROJECT                  asks the program to open another project.
// Each result is written as a line "name=value" to the file RESULT beside MODEL_IN or PROJECT; the SDK's log to LOG.
using System;
using System.IO;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using DraneNia.ThirdParty.SDK.ADM;
using DraneNia.ThirdParty.SDK.ADM.Implementation;

namespace ThirdPartyApp
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(args[3]));
            var result = Path.Combine(folder, "RESULT");
            using (var bootstrapper = new BootstrapperBase())
            using (var wrapper = ThirdPartySdkAnalysisDataModelWrapper.LaunchedByJalvaVex(new Guid(args[1]), args[0]))
            {
                wrapper.EnableLogging((sender, logEvent) => File.AppendAllText(Path.Combine(folder, "LOG"), $"{logEvent.Severity} {logEvent.Source}: {logEvent.Message}{Environment.NewLine}"));
                var container = bootstrapper.Boostrapp<ModelExchangerExtensionIntegrationModule>();
                switch (args[2])
                {
                    case "roundtrip":
                        var model = container.Resolve<IJsonToCoreFileService>().ReadJson(args[3]).Model;
                        File.AppendAllText(result, $"sent={wrapper.SendAnalysisModelToJalvaVex(model)}{Environment.NewLine}");
                        var back = wrapper.GetAnalysisModelFromJalvaVex();
                        File.AppendAllText(result, $"read={container.Resolve<ICoreToJsonFileService>().WriteJson(back, args[4]).Status}{Environment.NewLine}");
                        File.AppendAllText(result, $"saved={wrapper.SaveProjectInJalvaVex(ThirdPartySdkSaveProjectEnum.SaveCurrentProject, null)}{Environment.NewLine}");
                        File.AppendAllText(result, $"shutdown={wrapper.ShutdownJalvaVex(ThirdPartySdkSaveProjectEnum.None, null)}{Environment.NewLine}");
                        break;
                    case "open":
                        File.AppendAllText(result, $"opened={wrapper.OpenProjectInJalvaVex(ThirdPartySdkSaveProjectEnum.None, null, args[3])}{Environment.NewLine}");
                        break;
                }
            }
        }
    }
}
