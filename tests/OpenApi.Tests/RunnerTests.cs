using System.IO;
using DraneNia.Kernel.Common.Models.App;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using Tortetra.OpenApiRunner.Core.Implementation;
using Xunit;

namespace OpenApi.Tests
{
    /// <summary>
    /// The runner console (073) started by 113's integrator with an input that names a model file which is not
    /// there: the run ends without reaching the application and says why in its output file. (048 runs the
    /// console on the OpenAPI's own test model through the application.)
    /// </summary>
    public class RunnerTests
    {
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
    }
}
