/*
 * Checks that a tool started from an input JSON links to its host over a pipe once the host starts
 * listening. It starts the SafExchange application as its App would, without a window, and asks
 * for the context twice before any pipe server exists. It then starts the server on the input's
 * connection key and waits for both requests. After that it sends the context-switch show message
 * until the tool's output JSON reports the Started view state.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.SafExchange.Core.Implementation.Application;
using MvvmCross.Core;
using Xunit;

namespace BimTools.Tests
{
    public class ApplicationContextTests
    {
        private readonly string folder = TestModel.Folder();

        [Fact]
        public void BothActivationCallbacksBeforeTheHostListensLinkTheToolToTheHostOnce()
        {
            // A fresh key per run, 32 hex digits with no hyphens, so the pipe cannot meet a server
            // from another run.
            var key = Guid.NewGuid().ToString("N");
            var input = new SafExchangeInputJsonCore
            {
                WorkingDirectory = Directory.CreateDirectory(Path.Combine(folder, "work")).FullName,
                WorkingDirectoryShared = Directory.CreateDirectory(Path.Combine(folder, "shared")).FullName,
                ConnectionKey = key,
            };
            var inputPath = ToolHost.WriteInput(input.WorkingDirectory, input);
            var startUp = new SafExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(), new ApplicationStateExporter<SafExchangeOutputJsonCore>());
            startUp.OnStartup(() => { }, new[] { inputPath });
            MvxSetup.RegisterSetupType<MvxSetup<SafExchangeApplication>>();
            var setup = MvxSetup.Instance();
            setup.InitializePrimary();
            setup.InitializeSecondary();
            startUp.RunAppStart(setup.IoCProvider);
            var contextService = setup.IoCProvider.Resolve<IApplicationContextService>();

            // Both requests are made before the host exists, so neither can complete until
            // StartAsync below.
            var onIsActive = contextService.InitializeContextAsync();
            var onActivated = contextService.InitializeContextAsync();
            using (var bootstrapper = new BootstrapperBase())
            using (var host = bootstrapper.Boostrapp<CommonIntegrationModule>().Resolve<IPipeServer>())
            {
                // A no-op handler for the tool's messages, set before the server starts.
                host.RegisterDefaultMessageCallback(message => { });
                host.StartAsync(key);
                // False if either task is still unfinished after 10 s; the loop below is then
                // skipped and both asserts fail.
                var linked = Task.WaitAll(new Task[] { onIsActive, onActivated }, TimeSpan.FromSeconds(10));
                var shown = false;
                // At most 100 tries 100 ms apart, so about 10 s. Each try sends the show message
                // again and rereads the output file.
                for (var attempt = 0; linked && !shown && attempt < 100; attempt++)
                {
                    host.Write(host.ConTextSwitchShowName);
                    Thread.Sleep(100);
                    // The ?. makes a null read count as not yet shown, so polling goes on.
                    shown = ToolHost.Read<SafExchangeOutputJsonCore>(Path.Combine(input.WorkingDirectory, input.OutputFileName))?.ApplicationViewState == ApplicationViewState.Started;
                }

                Assert.True(linked);
                Assert.True(shown);
            }
        }
    }
}
