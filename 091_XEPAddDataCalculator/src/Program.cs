/*
 * Entry point that builds the startup objects from the command-line arguments and hands them to
 * the bootstrapper. It then creates, prepares and runs the application, in that order. Any
 * exception in that sequence is written to standard error and sets exit code 1.
 */
using System;
using Unity;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Concrete.AppStart;
using XEP_AddDataCalculator.Concrete.Logging;
using XEP_AddDataCalculator.Concrete.ProcessHelp;
using XEP_AddDataCalculator.Concrete.Protection;
using JalteRex.Infrastructure;
using NorsaRio.Concrete.Activity;

namespace XEP_AddDataCalculator
{
  class XEP_AddDataCalculator
  {
    private static void Main(string[] args)
    {
      try
      {
        var startupData      = new XEP_StartupArgsData(new XEP_SCCmdLineParser(args));
        var logger           = new XEP_SectionCheckAddDataCalculatorLogger();
        var emd              = XEP_EmdFactory.CreateEmdDirectory();
        var activityWatcher  = new OBVOLOR_ProcessActivityWatcher();
        var protection       = new XEP_Protection();
        var processKiller    = new XEP_ProcessKiller();
        // BootStrap must run before CreateApp, and Prepare must run before Run.
        var bootStrapper     = new XEP_AddDataCalculatorBootstrapper(logger, startupData, emd, activityWatcher, protection, processKiller);
        bootStrapper.BootStrap();
        var app = bootStrapper.CreateApp();
        app.Prepare();
        app.Run();
      }
      catch ( Exception e )
      {
        //---------------------------------
        // we are only a small program, ready to die,
        // but report the error and a failure exit code
        Console.Error.WriteLine(e);
        // Main returns void, so the process exit code comes from Environment.ExitCode when Main
        // finishes.
        Environment.ExitCode = 1;
        //---------------------------------
      }
    }
  }
}
