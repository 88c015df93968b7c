// Stand-in for the host engineering application behind its automation library (EnvESA80): its analysis data
// model (ADM) service. The application shares the active project's model over the ADM-to-ADM hub (068): it hosts
// the hub on 127.0.0.1 (from the port of the ESA_ADM_PORT setting, 18760 by default, the first free one) and is a
// client of it, whose model file is that of the project it synchronizes. Model files are ADM JSON.
using System;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Server;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Integration.Modules;
using DraneNia.AdmToAdm.AdmSignalR.Models.Client;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using EnvESA80;
using ModelExchanger.AnalysisDataModel.Models;

namespace EsaHost
{
    public sealed partial class EsaApplication
    {
        private BootstrapperBase bootstrapper;
        private SignalRServerConnectionContext admServer;
        private IAdmSignalRService admClient;

        private IInversionOfControlResolver container;

        private IInversionOfControlResolver Container =>
            container ?? (container = (bootstrapper = new BootstrapperBase()).Boostrapp<AdmSignalRIntegrationModule>());

        internal AnalysisModel ReadModel(string path)
        {
            var read = Container.Resolve<IJsonToCoreFileService>().ReadJson(path);
            return read.Status == AdmChangeStatus.Ok ? read.Model : null;
        }

        internal void WriteModel(AnalysisModel model, string path) => Container.Resolve<ICoreToJsonFileService>().WriteJson(model, path);

        /// <summary>The folder whose model file the application's ADM client loads and saves.</summary>
        internal void UseAdmFolder(string folder)
        {
            if (admClient != null)
                admClient.Setting = new AdmSignalRServiceSetting { AnalysisModelLoadSaveDirectoryPath = folder, AnalysisModelJsonFileName = EsaProject.ModelFileName };
        }

        public TEnvESAApp_Errors CreateAnalyticalDataModelService(TEnvESA_ADMServiceMode serviceMode, out string bsFullStartURL, out string bsHubName)
        {
            bsFullStartURL = bsHubName = string.Empty;
            if (serviceMode == TEnvESA_ADMServiceMode.eEnvESA_ADMServiceMode_Unknown)
                return TEnvESAApp_Errors.eErrFail;
            // The hub and its client start on a pool thread: the caller's thread may have a synchronization context
            // that the client's connection would wait for.
            if (admClient == null && !System.Threading.Tasks.Task.Run(() => StartAdmService()).Result)
                return TEnvESAApp_Errors.eErrFail;

            bsFullStartURL = admServer.Connection.FullStartUrl;
            bsHubName = admServer.Connection.HubName;
            return TEnvESAApp_Errors.eSucceeded;
        }

        private bool StartAdmService()
        {
            {
                int port = int.TryParse(System.Environment.GetEnvironmentVariable("ESA_ADM_PORT"), out int setting) ? setting : 18760;
                admServer = Container.Resolve<ISignalRServer>().StartServer(new SignalRServerStartConnectionInfo("http://127.0.0.1", port));
                if (!admServer.IsStarted)
                    return false;
                admClient = Container.Resolve<IAdmSignalRService>();
                UseAdmFolder(TempDir);
                if (!admClient.ClientControl.StartClient(new SignalRClientConnectionInfo { ClientName = "JalvaVex", ServerConnection = admServer.Connection }).IsStarted)
                {
                    admClient = null;
                    return false;
                }
            }

            return true;
        }

        /// <summary>A client that detaches leaves the service running; closing it stops the hub.</summary>
        public TEnvESAApp_Errors StopAnalyticalDataModelService(TEnvESA_ADMServiceCloseMode closeMode)
        {
            if (admClient == null)
                return TEnvESAApp_Errors.eErrFail;
            if (closeMode == TEnvESA_ADMServiceCloseMode.eEnvESA_ADMServiceCloseMode_Exit)
                StopAdmService();
            return TEnvESAApp_Errors.eSucceeded;
        }

        private void StopAdmService()
        {
            admClient = null;
            admServer = null;
            bootstrapper?.Dispose();
            bootstrapper = null;
            container = null;
        }
    }
}
