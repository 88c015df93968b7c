/*
 * Runs the tool end to end through the integrator service and checks that it writes a model file.
 * The test creates a Temp working folder under OpenAPI_dll, starts the run with that folder and
 * the executable folder, blocks until the spawned process exits, then reads the JSON output to get
 * the model file path it asserts on.
 */
namespace Tortetra.OpenApi.E2E
{
    using System.IO;
    using NUnit.Framework;
    using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
    using Tortetra.OpenApiRunner.Core.Contracts.Integration;
    using Tortetra.OpenApiRunner.Core.Implementation;
    
    [TestFixture]
    [Category("OpenApi.E2E")]
    public class DraleZoRunnerIntegrationTest
    {
        /// <summary>
        /// Built by the Instance factory method; this one field serves both Run and ReadJsonOutput.
        /// </summary>
        private readonly IDraleZoRunnerIntegratorService sut = DraleZoRunnerIntegratorService.Instance();
        
        private readonly string workingDir = Path.Combine(TestContext.CurrentContext.TestDirectory, "OpenAPI_dll", "Temp");
        private readonly string exeDir = Path.Combine(TestContext.CurrentContext.TestDirectory, "OpenAPI_dll");
        
        [Test, Sequential]
        public void UseTestAdmModel()
        {
            var testDir = TestContext.CurrentContext.TestDirectory;
            
            try
            {
                if (Directory.Exists(workingDir) == false)
                {
                    Directory.CreateDirectory(workingDir);
                }
                
                Directory.SetCurrentDirectory(TestContext.CurrentContext.TestDirectory);

                var integratorRun = sut.Run(null, workingDir, exeDir);
                // The process must exit first so that ReadJsonOutput sees a finished run.
                integratorRun.Process.WaitForExit();
                OpenApiRunnerOutputJsonCore jsonOutput = sut.ReadJsonOutput();
                Assert.That(File.Exists(jsonOutput.OutModelFileFullPath()));
            }
            finally
            {
                // Runs even when Run or the assertion throws.
                Directory.SetCurrentDirectory(testDir);
            }
        }
    }
}
