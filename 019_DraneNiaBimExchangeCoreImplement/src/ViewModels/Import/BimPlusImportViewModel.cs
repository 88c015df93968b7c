/*
 * Downloads a model from BimPlus using the connection info in the context parameter, passes it to
 * the core model service, and shows the returned path and a status header. ExchangeAsync,
 * IsContextOk and OnException fill hooks of the shared export/import base. On failure the service
 * is called with null, and the path it returns replaces the one shown. The open command hands the
 * path to Process.Start when the file exists.
 */
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using MvvmCross.Commands;
using DraneNia.BimExchange.Core.Implementation.ViewModels.ExportImport;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Import
{
    public class BimPlusImportViewModel : BimPlusExportImportViewModel<Models.ViewModel.BimPlusImportViewModelContext>
    {

        private readonly Kernel.ModelExchangerExtension.Contracts.Ioc.IProxyServiceBimPlus<ModelExchanger.BimPlus.Conversion.Contracts.IBimPlusImportService> bimPlusService;
        private readonly CoreModel.ICoreModelService coreModelService;

        public BimPlusImportViewModel(
            Kernel.MvvmCross.Contracts.Ioc.IIocAdapter<Kernel.ModelExchangerExtension.Contracts.Ioc.IProxyServiceBimPlus<ModelExchanger.BimPlus.Conversion.Contracts.IBimPlusImportService>> bimPlusService,
            CoreModel.ICoreModelService coreModelService,
            Contracts.Application.IBimExchangeApplicationContextService appContextService) : base(appContextService)
        {
            this.coreModelService = GarveNor.CodeContracts.Guard.IsNotNull(coreModelService, nameof(coreModelService));
            // The adapter's proxy is a wrapper; ExchangeAsync unwraps it again to reach the import
            // service on each import.
            this.bimPlusService = GarveNor.CodeContracts.Guard.IsNotNull(bimPlusService, nameof(bimPlusService)).GetServiceProxy();                        
            this.DialogHeader = "Download started !";
        }

        protected override async Task ExchangeAsync()
        {
            var model = await this.bimPlusService.GetServiceProxy().ImportAsync(this.parameter.BimPlusApiConnectionInfo);
            // The path returned by the service, not the model itself, is what the view shows.
            this.ImportModelPath = this.coreModelService.SetDownloadedModelFromBimPlus(model);
            this.DialogHeader = "Download finished successfully !";
            await RaiseAllPropertiesChanged();
        }

        protected override bool IsContextOk()
        {
            // Only the connection info is required for the context to count as ready.
            return this.parameter.BimPlusApiConnectionInfo != null;
        }

        public string ImportModelPath
        {
            get
            {
                return importModelPath;
            }
            set
            {
                importModelPath = value;
                RaisePropertyChanged(nameof(ImportModelPath));
            }
        }

        protected override void OnException(System.Exception exception)
        {
            base.OnException(exception);

            this.ImportModelPath = this.coreModelService.SetDownloadedModelFromBimPlus(null);

            this.DialogHeader = "Download finished with error !";

            // This call is not awaited, unlike the one in ExchangeAsync.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Depends only on the connection state, not on whether the file exists.
        /// </summary>
        public bool CanModelFileBeOpen => this.coreModelService?.ModelWriteStatus == Models.AppInOut.ModelWriteStatus.Connected;

        /// <summary>
        /// Placeholder text shown until an import sets a path.
        /// </summary>
        private string importModelPath = "---";


        public IMvxCommand OpenModelFileCommand
        {
            get
            {
                // A new command is built on each read, so its can-execute check runs against the
                // current path.
                return new MvxCommand(this.OpenModelFileCommand_Execute, this.CanOpenModelFileCommand_Execute);
            }
        }

        private void OpenModelFileCommand_Execute()
        {
            // Existence is checked again because the file can disappear after the can-execute
            // check ran.
            if (File.Exists(this.ImportModelPath))
            {
                Process.Start(this.ImportModelPath);
            }
        }

        private bool CanOpenModelFileCommand_Execute()
        {
            return File.Exists(this.ImportModelPath);
        }
    }
}
