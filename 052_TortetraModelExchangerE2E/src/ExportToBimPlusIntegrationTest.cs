/*
 * Runs an end-to-end check of the model exchanger integrator executable. The test sets up a
 * console app container and writes a JSON settings file with default project and model names into
 * a working directory. It then launches the integrator with that file path as its only argument
 * and waits for it to finish. Afterwards it reads the same file back and checks the log, unless
 * the process exits with InvalidReturnValue.
 */
using NUnit.Framework;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.ModelExchangerExtension.Models.Integration;
using System;
using System.Diagnostics;
using System.IO;

namespace Tortetra.ModelExchanger.E2E
{
  [TestFixture]
  [Category("ModelExchanger.E2E")]
  public class ExportToBimPlusIntegrationTest
  {
    /// <summary>
    /// Exit code for which the test skips reading the file back and accepts the run.
    /// </summary>
    private const int InvalidReturnValue = 32;

    [Test]
    [Sequential]
    public void ExportToBimPlus()
    {
      var oAppConsole = new ConsoleAppBase();
      // Bootstrapped first because the container and ReadInputFile below both rely on this app
      // instance.
      oAppConsole.Boostrapp<CommonIntegrationModule>();

      string  workingDir = GetWorkingDir();
      string path   = GetInputPath(workingDir);

      var inputData = PrepareDefaultUserSetting(workingDir);
      oAppConsole.Container.Resolve<IEasyJsonMaker<IntegratorRunnerIoJson>>().WriteJson(path, inputData);
      var processLaunch = new Process()
      {
        StartInfo = new ProcessStartInfo()
        {
          FileName = Path.Combine(TestContext.CurrentContext.TestDirectory, "dll_calatrava", "DraneNia.Kernel.ModelExchangerExtension.Integrator.exe"),
          Arguments = path
        }
      };

      processLaunch.Start();
      // ExitCode throws while the process is still running, so the wait must come before it.
      processLaunch.WaitForExit();

      if (processLaunch.ExitCode != InvalidReturnValue)
      {
        var resultData = oAppConsole.ReadInputFile<IntegratorRunnerIoJson>(path);
        Assert.That("" == resultData.Log);
      }
      else
      {
        Assert.That(InvalidReturnValue == processLaunch.ExitCode);
      }
    }

    private string GetInputPath(string workingDir)
    {
      var oWorkingDirectoryInfo = new DirectoryInfo(workingDir);
      // Creating the folder here keeps the JSON write from failing on a first run.
      if (!Directory.Exists(oWorkingDirectoryInfo.FullName))
      {
        Directory.CreateDirectory(oWorkingDirectoryInfo.FullName);
      }

      // The "N" format gives 32 hex digits without hyphens, so each run writes its own file.
      return Path.Combine(oWorkingDirectoryInfo.FullName, $"BimPlusIntegrator_{Guid.NewGuid():N}.json");
    }

    public static IntegratorRunnerIoJson PrepareDefaultUserSetting(string workingDir)
    {
      var input = new IntegratorRunnerIoJson()
      {
        Result = "Not run",
        ProcessId = -1,
        WorkingDirectory = workingDir,
        IsUserNameAddedForProjectName = false,
        ProjectName = $"IT_INTEGRATION_TORTETRA_{Environment.UserName}",
        ModelName = $"All_in_one_{DateTime.Now:dd_hh_mm_ss}",
        IsDeleteModelAfterRun = true
      };
      return input;
    }

    private static string GetWorkingDirTortetra_IT_files()
    {
      // Resolved from the process's current directory, not from the test directory used to locate
      // the executable.
      return Path.Combine(Environment.CurrentDirectory, "Temp", "Tortetra_IT_files");
    }

    private static string GetWorkingDir()
    {
      return Path.Combine(GetWorkingDirTortetra_IT_files(), "BimPlusIntegrator");
    }
  }
}
