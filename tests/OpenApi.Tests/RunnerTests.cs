using System.Diagnostics;
using System.IO;
using DraneNia.Kernel.Common.Models.App;
using Newtonsoft.Json;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using Tortetra.OpenApiRunner.Core.Implementation;
using TORTETRA.OpenAPI.Utils;
using Xunit;

namespace OpenApi.Tests
{
    /// <summary>
    /// The runner console (073) on an argument file: the input JSON names the ADM model, the working directory and
    /// the output file; the console imports the model into the application (the host stand-in beside it, in its own
    /// process) as a new project. The application runs without a licence, as a viewer, and refuses the import.
    /// </summary>
    public class RunnerTests
    {
        private static readonly string Console = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Tortetra.OpenApiRunner.Console.exe");

        [Fact]
        public void RunOnAnArgumentFileEndsWithTheViewersRefusalToImportTheModel()
        {
            var folder = TestFiles.Folder();
            var model = new TortetraFileGetter().PrepareJsonTestModelFile(folder);
            var input = new OpenApiRunnerInputJsonCore { WorkingDirectory = Path.Combine(folder, "work"), OutputFileName = "output.json" };
            input.AdmConfig.AdmModelJsonFullPath = model;
            var inputPath = Path.Combine(folder, "input.json");
            File.WriteAllText(inputPath, JsonConvert.SerializeObject(input));

            using (var process = Process.Start(new ProcessStartInfo(Console, "\"" + inputPath + "\"") { UseShellExecute = false }))
            {
                Assert.True(process.WaitForExit(300000));
            }

            var output = JsonConvert.DeserializeObject<OpenApiRunnerOutputJsonCore>(File.ReadAllText(Path.Combine(input.WorkingDirectory, "output.json")));
            Assert.Equal(ApplicationState.FailToStart, output.ApplicationState);
            Assert.Contains("does not import", output.Info);
        }

        /// <summary>Started by 113's integrator with a model file that is not there: the run says why in its output.</summary>
        [Fact]
        public void RunOnAMissingModelFailsToStartAndSaysWhy()
        {
            var folder = TestFiles.Folder();
            var missing = Path.Combine(folder, "missing.json");
            var integrator = DraleZoRunnerIntegratorService.Instance();

            var run = integrator.Run(missing, folder, System.AppDomain.CurrentDomain.BaseDirectory);
            Assert.True(run.Process.WaitForExit(120000));

            var output = integrator.ReadJsonOutput();
            Assert.Equal(ApplicationState.FailToStart, output.ApplicationState);
            Assert.Contains("missing.json", output.Info);
            Assert.Equal(folder, output.WorkingDirectory);
            Assert.True(File.Exists(output.LogFileFullPath()));
        }

        /// <summary>Two runs of 113's integrator, one after the other, in a folder whose name has a space: each answers in its own output.</summary>
        [Fact]
        public void RunsOneAfterTheOtherInAFolderWithASpaceEachSayWhy()
        {
            var folder = Path.Combine(TestFiles.Folder(), "work dir");
            Directory.CreateDirectory(folder);
            var integrator = DraleZoRunnerIntegratorService.Instance();

            foreach (var name in new[] { "first.json", "second.json" })
            {
                var run = integrator.Run(Path.Combine(folder, name), folder, System.AppDomain.CurrentDomain.BaseDirectory);
                Assert.True(run.Process.WaitForExit(120000));
                Assert.Contains(name, integrator.ReadJsonOutput().Info);
            }
        }
    }
}
