// Stand-in for the main engineering program (JalvaVex) as the host of the third-party link. Its open project
// is an ADM JSON file: a third party's SAF file is read into it, and it is written as SAF when a third party
// asks for the model (selections give the whole model: the stand-in has no selection). It starts the link
// with its connector, starts third parties, and answers their commands on a thread of its own; calculation
// and reports it refuses, having no solver.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.EndPoint;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Commands.Infrastructure;
using DraneNia.ThirdParty.SDK.Models.Commands;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Services;

namespace JalvaVex.Host
{
    /// <summary>
    /// Boots an IoC container from the model-exchanger module at construction. Start then
    /// initializes the shared third-party integration service and runs a pump task that, every 50
    /// ms, drains that service's pending API commands and then its pending messages. Commands are
    /// answered by reading or writing the SAF file they name through the ADM file services and the
    /// JSON project file. Messages are queued in Messages before their answer is sent. ProjectFile
    /// is the state these answers share: open and save-as messages move it, and later imports,
    /// exports and the folder given in each response follow it. Dispose cancels the pump, waits up
    /// to five seconds for it, then disposes the integration service and the bootstrapper.
    /// </summary>
    public sealed class JalvaVexHost : IDisposable
    {
        private readonly BootstrapperBase bootstrapper = new BootstrapperBase();
        private readonly IInversionOfControlResolver container;
        private readonly IThirdPartyIntegrationServiceForJalvaVex integration = ThirdPartyIntegrationServiceForJalvaVex.Instance;
        private readonly CancellationTokenSource stop = new CancellationTokenSource();
        private Task pump;

        /// <summary>
        /// The project file need not exist: the project is empty then.
        /// </summary>
        public JalvaVexHost(string projectFile)
        {
            ProjectFile = projectFile;
            container = bootstrapper.Boostrapp<ModelExchangerExtensionIntegrationModule>();
        }

        public string ProjectFile { get; private set; }

        /// <summary>
        /// The messages of third parties, as they came.
        /// </summary>
        public ConcurrentQueue<IApiMessage> Messages { get; } = new ConcurrentQueue<IApiMessage>();

        /// <summary>
        /// Set when a third party has shut the program down.
        /// </summary>
        public ManualResetEventSlim ShutDown { get; } = new ManualResetEventSlim();

        /// <summary>
        /// Opens the link in the temp folder with the connector of the libraries folder.
        /// </summary>
        public void Start(string tempFolder, string thirdPartyLibrariesFolder)
        {
            integration.Initialize(tempFolder, thirdPartyLibrariesFolder);
            pump = Task.Run(Pump);
        }

        public bool StartExternalApp(ExternalAppConfig config)
        {
            return integration.ThirdPartyService.StartExternalApp(config);
        }

        public void Dispose()
        {
            stop.Cancel();
            pump?.Wait(5000);
            integration.ThirdPartyService.Dispose();
            bootstrapper.Dispose();
        }

        private async Task Pump()
        {
            var service = integration.ThirdPartyService;
            while (!stop.IsCancellationRequested)
            {
#pragma warning disable CS0618
                while (service.HasPendingRequests())
                {
                    var command = service.TryDequeue();
                    service.Execute(new ApiEndPointResponse(command.ThirdPartyId, new ApiResponse(Answer(command.Api), command.Api)));
                }
#pragma warning restore CS0618
                while (service.HasPendingMessages())
                {
                    var message = service.GetNextMessage();
                    Messages.Enqueue(message);
                    service.SendResponse(Answer(message));
                }

                await Task.Delay(50);
            }
        }

        private ApiResponseInfo Answer(ApiCommand command)
        {
            var safFile = Path.Combine(command.FileInfo.DirectoryFullPath, command.FileInfo.SafFileName);
            switch (command.Identification.Type)
            {
                case ApiCommandType.RequestBackUpFolder:
                    return Info(true, "Backup folder of the project");
                case ApiCommandType.WriteSafAll:
                case ApiCommandType.WriteSafSelection:
                    var read = container.Resolve<IExcelToCoreFileService>().ReadExcel(safFile);
                    if (read.Status == AdmChangeStatus.Failure || read.Status == AdmChangeStatus.Error)
                    {
                        return Info(false, $"The SAF file could not be read: {read.Status}");
                    }

                    var model = command.Identification.Type == ApiCommandType.WriteSafAll ? read.Model : Merge(read.Model);
                    return Info(container.Resolve<ICoreToJsonFileService>().WriteJson(model, ProjectFile).Status == AdmChangeStatus.Ok, "Model imported");
                default:
                    var written = container.Resolve<ICoreToExcelFileService>().WriteExcel(Project(), safFile);
                    return Info(written.Status == AdmChangeStatus.Ok, $"Model exported: {written.Status}");
            }
        }

        private IApiMessage Answer(IApiMessage message)
        {
            var factory = integration.ThirdPartyCommandFactory;
            if (message is ApplicationControlCommand control && !string.IsNullOrWhiteSpace(control.SaveProjectAs))
            {
                File.Copy(ProjectFile, control.SaveProjectAs, true);
                ProjectFile = control.SaveProjectAs;
            }

            switch (message)
            {
                case SaveProjectCommand save:
                    return factory.CreateSaveProjectCommandResponse(save, ApiMessageStatus.ProcessedWithSuccess, $"Project saved as {ProjectFile}");
                case OpenProjectCommand open:
                    ProjectFile = open.ProjectPath;
                    return factory.CreateOpenProjectCommandResponse(open, ApiMessageStatus.ProcessedWithSuccess, $"Project {ProjectFile} opened");
                case CloseProjectCommand close:
                    return factory.CreateCloseProjectCommandResponse(close, ApiMessageStatus.ProcessedWithSuccess, "Project closed");
                case ShutdownCommand shutdown:
                    ShutDown.Set();
                    return factory.CreateShutdownCommandResponse(shutdown, ApiMessageStatus.ProcessedWithSuccess, "Shutting down");
                case ConfigureCalculationCommand configure:
                    return factory.CreateConfigureCalculationCommandResponse(configure, ApiMessageStatus.Error, "The stand-in has no solver");
                case CalculateCommand calculate:
                    return factory.CreateCalculateCommandResponse(calculate, ApiMessageStatus.Error, "The stand-in has no solver");
                case GenerateEngineeringReportCommand generate:
                    return factory.CreateGenerateEngineeringReportCommandResponse(generate, ApiMessageStatus.Error, "The stand-in has no reports");
                case ExportEngineeringReportCommand export:
                    return factory.CreateExportEngineeringReportCommandResponse(export, ApiMessageStatus.Error, "The stand-in has no reports");
                default:
                    return message;
            }
        }

        private AnalysisModel Project()
        {
            return File.Exists(ProjectFile) ? container.Resolve<IJsonToCoreFileService>().ReadJson(ProjectFile).Model : new AnalysisModel();
        }

        /// <summary>
        /// The objects of the part replace the project's objects of the same id; the others stay.
        /// </summary>
        private AnalysisModel Merge(AnalysisModel part)
        {
            var ids = part.Select(item => item.Id).ToList();
            var model = new AnalysisModel();
            new AnalysisModelService().AddItemsToModel(model, Project().Where(item => !ids.Contains(item.Id)).Concat(part).ToList());
            return model;
        }

        private ApiResponseInfo Info(bool isDone, string message)
        {
            return new ApiResponseInfo(isDone ? ApiResponseStatus.Completed : ApiResponseStatus.Failed, message, Path.GetDirectoryName(ProjectFile));
        }
    }
}
