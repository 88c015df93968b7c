using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;

namespace Kernel.ChildTool
{
    /// <summary>
    /// Child tool of the tests: connects to the host's pipe, reports itself running in its output json and,
    /// once the host is ready, sends "child-user-action" and the context switch.
    /// </summary>
    internal static class Program
    {
        private static async Task Main(string[] args)
        {
            var app = new ConsoleAppBase();
            app.Boostrapp<CommonIntegrationModule>();
            var input = app.ReadInputFile<SafExchangeInputJsonCore>(ConsoleAppBase.ReadInputFilePathJsonStatic(args));
            var client = app.Container.Resolve<IPipeClient>();
            client.RegisterMessageCallback(client.ServerRegistrationReadyMsg, () =>
            {
                client.Write("child-user-action");
                client.Write(client.ConTextSwitchName);
            });
            await client.StartAsync(input.ConnectionKey);
            // Written beside and then moved in, so the host, which polls the file, never reads it half written.
            var output = Path.Combine(input.WorkingDirectory, input.OutputFileName);
            app.Container.Resolve<IEasyJsonMaker<SafExchangeOutputJsonCore>>().WriteJson(output + ".new", new SafExchangeOutputJsonCore
            {
                ProcessId = Process.GetCurrentProcess().Id,
                ApplicationState = ApplicationState.Initializing,
                ApplicationFrameWork = ApplicationFrameWork.Ready,
                ModelFullPath = input.ModelFullPath + ".child",
            });
            File.Delete(output);
            File.Move(output + ".new", output);
            await client.ListenAsync();
        }
    }
}
