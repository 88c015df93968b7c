/*
 * Wires the SDK's services by hand, and each Create call returns new instances. The communicator
 * builders make a fresh worker and JSON service unless the caller hands them in. Where a logger
 * may be null, a Trace-based logger takes its place. CreateSdkIntegrator fills each null
 * dependency with a default built the same way.
 */
using System.Diagnostics;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Integration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.SDK.Services.Factory
{
    /// <summary>
    /// Creates the SDK's services. A null service handed in is replaced by a new default one.
    /// </summary>
    public static class ApiFactory
    {
        public static IThirdPartySdkIntegrator CreateSdkIntegrator(IApiLogger logger)
        {
            // Every dependency but the logger is left to its default.
            return CreateSdkIntegrator(logger, null, null, null);
        }

        public static IThirdPartySdkIntegrator CreateSdkIntegrator(IApiLogger logger, IProcessService processService, IThirdPartyApiCommunicator communicatorForThirdPartyWithConnector, ITortetraLauncherService tortetraLauncherService)
        {
            // The logger is replaced first, so the integrator and the default communicator get the
            // same instance. With a null logger, both log to Trace.
            logger = logger ?? CreateTraceLogger();
            // A default communicator gets a new worker and JSON service, which its folder monitor
            // and file writer then share.
            return new ThirdPartySdkIntegrator(
                logger,
                processService ?? CreateProcessService(),
                communicatorForThirdPartyWithConnector ?? CreateApiCommunicatorForThirdPartyWithConnector(logger, CreateUntilConditionWorker(), CreateJsonService()),
                tortetraLauncherService ?? CreateTortetraLauncherService());
        }

        public static IApiCommunicator3RdParty CreateApiCommunicator3RdParty(IApiLogger logger)
        {
            // This communicator's monitor and writer share one worker and one JSON service.
            var worker = CreateUntilConditionWorker();
            var jsonService = CreateJsonService();
            // Only the monitor gets a logger, and a null one is replaced by the Trace logger.
            return new ApiCommunicator3RdParty(CreateFolderMonitor(worker, logger ?? CreateTraceLogger(), jsonService), CreateApiMessageFileWriter(worker, jsonService));
        }

        public static IApiCommunicatorEndPoint CreateApiCommunicatorEndPoint(IApiLogger logger)
        {
            var worker = CreateUntilConditionWorker();
            var jsonService = CreateJsonService();
            // Unlike CreateApiCommunicator3RdParty, this passes the logger on as given, null
            // included.
            return new ApiCommunicatorEndPoint(CreateFolderMonitor(worker, logger, jsonService), CreateApiMessageFileWriter(worker, jsonService));
        }

        public static IThirdPartyApiCommunicator CreateApiCommunicatorForThirdPartyWithConnector(IApiLogger logger, IUntilConditionWorker untilConditionWorker, IJsonService jsonService)
        {
            // The same logger goes to the monitor and to the communicator, and the caller's worker
            // and JSON service are shared by the monitor and the writer. No null is replaced here.
            return new ApiCommunicatorForThirdPartyWithConnector(CreateFolderMonitor(untilConditionWorker, logger, jsonService), CreateApiMessageFileWriter(untilConditionWorker, jsonService), logger);
        }

        public static IFolderMonitor CreateFolderMonitor(IUntilConditionWorker untilConditionWorker, IApiLogger logger, IJsonService jsonService)
        {
            // Each monitor gets a file system watcher wrapper of its own.
            return new FolderMonitor(new FileSystemWatcherWrapper(), untilConditionWorker, logger, jsonService);
        }

        public static IApiFileWriter CreateApiMessageFileWriter(IUntilConditionWorker untilConditionWorker, IJsonService jsonService)
        {
            return new ApiFileWriter(untilConditionWorker, jsonService);
        }

        public static IJsonService CreateJsonService()
        {
            return new JsonService();
        }

        public static IJsonService CreateJsonMakerForApiConfiguration()
        {
            // Gives the same JsonService type as CreateJsonService, as a new instance on each
            // call.
            return new JsonService();
        }

        public static IUntilConditionWorker CreateUntilConditionWorker()
        {
            return new UntilConditionWorker();
        }

        public static IProcessService CreateProcessService()
        {
            return new ProcessService();
        }

        public static IProcessMonitorService CreateProcessMonitorService(IProcessService processService, IApiLogger logger)
        {
            return new ProcessMonitorService(processService, logger);
        }

        public static IFileService CreateFileService()
        {
            return new FileService();
        }

        public static IDirectoryService CreateDirectoryService()
        {
            return new DirectoryService();
        }

        public static ITortetraLauncherService CreateTortetraLauncherService()
        {
            // Builds its own file, directory and process services rather than calling the
            // factory's Create methods, so it shares none with other results.
            return new TortetraLauncherService(new FileService(), new DirectoryService(), new ProcessService());
        }

        private static IApiLogger CreateTraceLogger()
        {
            // Messages go to Trace.WriteLine and reach whatever trace listeners the process has
            // set up.
            return new ApiLoggerAction(message => Trace.WriteLine(message));
        }
    }
}
