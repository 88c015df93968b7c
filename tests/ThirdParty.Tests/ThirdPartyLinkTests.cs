/*
 * Starts a host on a project file and has it launch ThirdPartyApp.exe from the test output folder
 * with an id and a command. The test then reads the lines that the app writes to RESULT in the
 * working folder. The roundtrip test first writes the test model to JSON. It then expects that
 * model back both in the app's output file and in the project file the host saved. The second test
 * asks the app to open another project and expects a refusal and no messages at the host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using JalvaVex.Host;
using Xunit;

namespace ThirdParty.Tests
{
    /// <summary>
    /// The analysis program (stand-in) opens the link, which starts the connector, and starts a third party
    /// (stand-in) that works through the ADM SDK.
    /// </summary>
    public class ThirdPartyLinkTests : IDisposable
    {
        /// <summary>
        /// The test output folder serves both as the library folder given to the host and as the
        /// place ThirdPartyApp.exe is taken from.
        /// </summary>
        private static readonly string Libraries = AppDomain.CurrentDomain.BaseDirectory;
        private readonly BootstrapperBase bootstrapper = new BootstrapperBase();
        private readonly string folder = TestModel.Folder();

        public void Dispose() => bootstrapper.Dispose();

        [Fact]
        public void ThirdPartyModelGoesToTheProjectAndComesBack()
        {
            var container = bootstrapper.Boostrapp<ModelExchangerExtensionIntegrationModule>();
            var modelIn = Path.Combine(folder, "model-in.json");
            var modelOut = Path.Combine(folder, "model-out.json");
            var project = Path.Combine(folder, "project.json");
            // Converted with the container's JSON service so that the app has a file to read.
            container.Resolve<ICoreToJsonFileService>().WriteJson(TestModel.Create(), modelIn);
            var id = Guid.NewGuid();

            using (var host = new JalvaVexHost(project))
            {
                host.Start(folder, Libraries);
                // Arguments are the id, the command, then the input and output paths, quoted in
                // case they hold spaces.
                Assert.True(host.StartExternalApp(new ExternalAppConfig("Roundtrip", Path.Combine(Libraries, "ThirdPartyApp.exe")) { ThirdPartyId = id, AdditionalCommandLineParams = $"{id} roundtrip \"{modelIn}\" \"{modelOut}\"" }));
                // Waits up to two minutes for the host to shut down. On failure the message shows
                // the LOG file, or "no log" when none was written.
                Assert.True(host.ShutDown.Wait(TimeSpan.FromMinutes(2)), File.Exists(Path.Combine(folder, "LOG")) ? File.ReadAllText(Path.Combine(folder, "LOG")) : "no log");
            }

            // The app is expected to write exactly these four lines, in this order.
            Assert.Equal(new[] { "sent=True", "read=Ok", "saved=True", "shutdown=True" }, File.ReadAllLines(Path.Combine(folder, "RESULT")));
            TestModel.AssertSame(container.Resolve<IJsonToCoreFileService>().ReadJson(modelOut).Model);
            TestModel.AssertSame(container.Resolve<IJsonToCoreFileService>().ReadJson(project).Model);
        }

        [Fact]
        public void ExperimentalCommandOfAThirdPartyIsRefusedByTheConnector()
        {
            var project = Path.Combine(folder, "other.json");
            File.WriteAllText(project, "[]");
            var result = Path.Combine(folder, "RESULT");
            var id = Guid.NewGuid();

            using (var host = new JalvaVexHost(Path.Combine(folder, "project.json")))
            {
                host.Start(folder, Libraries);
                Assert.True(host.StartExternalApp(new ExternalAppConfig("Open", Path.Combine(Libraries, "ThirdPartyApp.exe")) { ThirdPartyId = id, AdditionalCommandLineParams = $"{id} open \"{project}\"" }));
                var watch = Stopwatch.StartNew();
                // Here nothing waits for a shutdown, so RESULT is polled every 100 ms until it
                // exists and is not empty, for at most two minutes.
                while ((!File.Exists(result) || new FileInfo(result).Length == 0) && watch.Elapsed < TimeSpan.FromMinutes(2))
                {
                    Thread.Sleep(100);
                }

                Assert.Equal(new[] { "opened=False" }, File.ReadAllLines(result));
                // The refused command must leave no message at the host.
                Assert.Empty(host.Messages);
            }
        }
    }
}
