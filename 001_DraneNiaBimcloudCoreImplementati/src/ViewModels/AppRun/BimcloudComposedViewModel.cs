/*
 * Composes the running Bimcloud screen from five embedded view models: export, import, app bar,
 * commands and tree. Each is registered under a string key and read back through a typed property.
 * It subscribes to two application events, so progress messages and busy changes raised elsewhere
 * update this view's busy flag and busy text. It also decides from the query whether the import
 * panel is shown.
 */
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.AppBar;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Commands;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Export;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Import;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Shared;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.Bimcloud.Core.Implementation.ViewModels.AppRun
{
    public class BimcloudComposedViewModel : MvvmCrossComposedSubscriptionsViewModelBase
    {
        private readonly IBimcloudApplicationQuery query;

        public BimcloudComposedViewModel(
            IMvvmCrossEmbeddedViewModel<BimcloudExportViewModel> bimcloudExportViewModel,
            IMvvmCrossEmbeddedViewModel<BimcloudImportViewModel> bimcloudImportViewModel,
            IMvvmCrossEmbeddedViewModel<BimcloudAppBarViewModel> bimcloudAppBarViewModel,
            IMvvmCrossEmbeddedViewModel<BimcloudCommandsViewModel> bimcloudCommandsViewModel,
            IMvvmCrossEmbeddedViewModel<BimcloudTreeViewModel> bimcloudTreeViewModel,
            IApplicationEventHandlers eventHandlers,
            IBimcloudApplicationQuery query) : base(eventHandlers)
        {
            this.query = query;

            // add to base the models the view should include !!!
            AddMvxViewModel("BimcloudExportViewModel", bimcloudExportViewModel as BimcloudExportViewModel);
            AddMvxViewModel("BimcloudAppBarViewModel", bimcloudAppBarViewModel as BimcloudAppBarViewModel);
            AddMvxViewModel("BimcloudCommandsViewModel", bimcloudCommandsViewModel as BimcloudCommandsViewModel);
            AddMvxViewModel("BimcloudTreeViewModel", bimcloudTreeViewModel as BimcloudTreeViewModel);
            AddMvxViewModel("BimcloudImportViewModel", bimcloudImportViewModel as BimcloudImportViewModel);

            // add sciaprogress
            AddSubscriptions(this.eventHandlers.AddApplicationEventChangeHandler(TortetraProgress, typeof(ApplicationProgressMessageEventPayload)));

            // add appbusy
            AddSubscriptions(this.eventHandlers.AddApplicationEventChangeHandler(AppBusy, typeof(ApplicationProgressEventPayload)));
        }
        
        public BimcloudImportViewModel BimcloudImportViewModel =>
            GetMvxViewModel<BimcloudImportViewModel>("BimcloudImportViewModel");

        public BimcloudExportViewModel BimcloudExportViewModel =>
            GetMvxViewModel<BimcloudExportViewModel>("BimcloudExportViewModel");

        public BimcloudAppBarViewModel BimcloudAppBarViewModel =>
            GetMvxViewModel<BimcloudAppBarViewModel>("BimcloudAppBarViewModel");

        public BimcloudCommandsViewModel BimcloudCommandsViewModel =>
            GetMvxViewModel<BimcloudCommandsViewModel>("BimcloudCommandsViewModel");

        public BimcloudTreeViewModel BimcloudTreeViewModel =>
            GetMvxViewModel<BimcloudTreeViewModel>("BimcloudTreeViewModel");

        /// <summary>
        /// Import shows only for a run started by a parent process that is not an export.
        /// IsParentProcessRun true with IsExport false gives true, and any other pair gives false.
        /// </summary>
        public bool IsImportVisible => query.IsParentProcessRun && !query.IsExport;

        /// <summary>
        /// Changes only the busy text; IsBusy stays as the last ApplicationProgressEventPayload set
        /// it.
        /// </summary>
        private void TortetraProgress(ApplicationPayload payload)
        {
            BusyContent = payload.GetPayload<ApplicationProgressMessageEventPayload>().Message;
        }

        /// <summary>
        /// Sets both the busy flag and the text from one payload, so its Action text replaces any
        /// message shown earlier by TortetraProgress.
        /// </summary>
        private void AppBusy(ApplicationPayload payload)
        {
            ApplicationProgressEventPayload progressPayload = payload.GetPayload<ApplicationProgressEventPayload>();

            IsBusy = progressPayload.IsBusy;

            BusyContent = progressPayload.Action;
        }
    }
}
