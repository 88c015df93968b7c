/*
 * Drives the import settings step. It builds on a base view model that supplies the team, project,
 * division and revision selections and the connection helpers. After base initialization in
 * connected mode, a missing team, project or division sends the user to the import error screen.
 * The import command becomes available only when all four levels are chosen. It then hands the
 * import view model a context holding the connection info and a callback that returns to the
 * composed import screen.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.Authentication;
using DraneNia.BimExchange.Core.Implementation.ViewModels.BimPlus;
using DraneNia.BimExchange.Core.Implementation.ViewModels.ModelInformations;
using DraneNia.BimExchange.Core.Models.ViewModel;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Import
{
    public class BimPlusImportSettingViewModel : BimPlusBaseViewModel, IMvvmCrossEmbeddedViewModel<BimPlusImportSettingViewModel>
    {
        public BimPlusImportSettingViewModel(
            IBimExchangeApplicationContextService appContext,
            IBimExchangeAuthenticationService
                authenticationService,
            IIocAdapter<IBimPlusApiConnectionInfoCreator> connectionCreator,
            IIocAdapter<IBimPlusRepository> bimPlusRepository)
            : base(appContext, authenticationService, connectionCreator, bimPlusRepository)
        {
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // The check runs only in connected mode. A missing revision does not send the user to
            // the error screen here, but it does keep the import command disabled.
            if (this.IsConnectedMode)
            {
                if (this.SelectedTeam == null || this.SelectedProject == null || this.SelectedDivision == null)
                {
                    await this.AuthenticationService.Navigation.Navigate<BimPlusImportErrorViewModel>();
                }
            }
        }

        /// <summary>
        /// The predicate is the one named CanExportBimCommand, and it is evaluated each time the
        /// command's CanExecute is queried.
        /// </summary>
        public IMvxAsyncCommand ImportBimCommand =>
            this.CreateCommandWithIsBusyReThrowAsync(this.ImportBimCommand_ExecuteAsync, this.CanExportBimCommand);

        private async Task ImportBimCommand_ExecuteAsync()
        {
            // The callback is stored and not run here, so returning to the composed import screen
            // happens only when whoever receives the context invokes it.
            var ctxt = new BimPlusImportViewModelContext()
            {
                BimPlusApiConnectionInfo = this.CreateBimPlusApiConnectionForExport(),
                NavigationCallBack = () => this.AuthenticationService.Navigation.Navigate<BimPlusImportComposedViewModel>(),
            };
            await this.AuthenticationService.Navigation.Navigate<BimPlusImportViewModel, BimPlusImportViewModelContext>(ctxt);
        }

        private bool CanExportBimCommand()
        {
            // All four selections are needed; for example, with a team, project and division
            // chosen but no revision, the result is false.
            return this.SelectedTeam != null && this.SelectedProject != null && this.SelectedDivision != null && this.SelectedRevision != null;
        }

        /// <summary>
        /// Each hint flag requires the level above it to be chosen and its own level to be empty,
        /// so the hints move down from team to revision. With team and project set and division
        /// empty, only IsNotSelectedDivisionInfoVisible is true.
        /// </summary>
        public bool IsNotSelectedTeamInfoVisible => this.SelectedTeam == null;
        public bool IsNotSelectedProjectInfoVisible => this.SelectedTeam != null && this.SelectedProject == null;
        public bool IsNotSelectedDivisionInfoVisible => this.SelectedProject != null && this.SelectedDivision == null;
        public bool IsNotSelectedRevisionInfoVisible => this.SelectedDivision != null && this.SelectedRevision == null;
    }
}
