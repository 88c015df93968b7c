/*
 * Base view model for BIM+ selection screens: a repository holds the team, project, division and
 * revision lists and the current choices, loaded through the authenticated client and the
 * connection settings. Initialize must run before the lists mean anything; it loads the
 * repository, then refreshes every binding. Each selection setter hands the choice to the
 * repository, refreshes bindings, copies all current choices into the shared settings and writes
 * them as JSON, then runs an optional hook a derived class may set. Export connection info is
 * built from these same settings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.Authentication;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.MvvmCross.Implementation.TaskHelp;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using ModelExchanger.BimPlus.Client.Contracts;
using ModelExchanger.BimPlus.Client.Models;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.BimPlus
{
    public abstract class BimPlusBaseViewModel : MvvmCrossViewModelBase
    {
        private readonly IBimPlusApiConnectionInfoCreator connectionInfoCreator;

        protected BimPlusBaseViewModel(IBimExchangeApplicationContextService appContext,
            IBimExchangeAuthenticationService authenticationService, IIocAdapter<IBimPlusApiConnectionInfoCreator> connectionCreator, IIocAdapter<IBimPlusRepository> bimPlusRepository)
        {
            AuthenticationService = Guard.IsNotNull(authenticationService, nameof(authenticationService));
            AppContextService = Guard.IsNotNull(appContext, nameof(appContext));
            // Both service proxies are resolved once here, and later calls reuse these stored
            // instances.
            connectionInfoCreator = Guard.IsNotNull(connectionCreator, nameof(connectionCreator)).GetServiceProxy();
            BimPlusRepository = Guard.IsNotNull(bimPlusRepository, nameof(bimPlusRepository)).GetServiceProxy();
        }

        protected IBimExchangeAuthenticationService AuthenticationService
        {
            get;
        }

        protected IBimExchangeApplicationContextService AppContextService
        {
            get;
        }

        protected IBimPlusRepository BimPlusRepository
        {
            get;
        }

        public bool IsConnectedMode
        {
            get { return AppContextService.Setting.IsConnectedMode(); }
        }

        public bool IsNotConnectedMode
        {
            get { return !IsConnectedMode; }
        }

        public string AuthenticateStatus
        {
            get { return AuthenticationService.AuthenticateStatus; }
        }

        public string UserName
        {
            get { return Settings.BimPlusUserName; }
        }

        public IMvxCommand HideApplicationCommand
        {
            get
            {
                // A new command object is built on every read; it can execute only while the view
                // model is not busy.
                return new MvxCommand(() =>
                    {
                        AppContextService.HideApplication();
                    },
                    () => !IsBusy);
            }
        }

        protected BimPlusConnectionSetting Settings
        {
            get { return AppContextService.Setting.BimPlusSettings; }
        }

        protected IBimPlusClient BimPlusClient
        {
            get { return AuthenticationService.BimPlusClient; }
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // The repository is loaded before the raise-all, so bindings re-read the loaded lists
            // and selections instead of empty ones.
            await BimPlusRepository.InitializeAsync(BimPlusClient, Settings);
            await this.RaiseAllPropertiesChanged();
        }

        private void WriteJson()
        {
            AppContextService.Setting.WriteJsonBimPlusConnectionSetting();
        }

        private void ModifySetting()
        {
            // Copies all seven values from the current selections; a null selection writes null
            // into its matching setting, clearing it.
            Settings.Shared.BimPlusTeamSlug = SelectedTeam?.Slug;
            Settings.Shared.TeamId = SelectedTeam?.Id;
            Settings.Shared.BimPlusProject = SelectedProject?.Name;
            Settings.Shared.ProjectId = SelectedProject?.Id;
            Settings.Shared.BimPlusDivision = SelectedDivision?.Name;
            Settings.Shared.DivisionId = SelectedDivision?.Id;
            Settings.Shared.RevisionNumber = SelectedRevision?.RevisionNumber;
        }

        private void FinishPropertySet()
        {
            // Order is bindings first, then settings, then the JSON write, so the written file
            // holds the values copied in the step just before.
            this.RaiseAllPropertiesChanged();
            ModifySetting();
            WriteJson();
        }

        /// <summary>
        /// Hook run after the team changes; a derived class sets it, and null means nothing runs.
        /// </summary>
        protected Action SelectedTeamCallBack
        {
            get;
            set;
        }

        public IList<BimPlusApiTeam> Teams
        {
            get { return BimPlusRepository.Teams; }
        }

        public BimPlusApiTeam SelectedTeam
        {
            get { return BimPlusRepository.SelectedTeam; }
            set
            {
                // The repository call is started through Create and its result is not awaited
                // here, so the remaining steps run as soon as Create returns.
                MvvmCrossNotifyTaskIsBusyChange.Create(this, () => BimPlusRepository.SetSelectedTeamAsync(value));
                FinishPropertySet();
                SelectedTeamCallBack?.Invoke();
            }
        }

        protected Action SelectedProjectCallBack
        {
            get;
            set;
        }

        public IList<BimPlusApiProject> Projects
        {
            get { return BimPlusRepository.Projects; }
        }

        public BimPlusApiProject SelectedProject
        {
            get { return BimPlusRepository.SelectedProject; }
            set
            {
                MvvmCrossNotifyTaskIsBusyChange.Create(this, () => BimPlusRepository.SetSelectedProjectAsync(value));
                FinishPropertySet();
                SelectedProjectCallBack?.Invoke();
            }
        }

        /// <summary>
        /// Despite its name, this hook is invoked by the SelectedDivision setter.
        /// </summary>
        protected Action SelectedModelCallBack
        {
            get;
            set;
        }

        public IList<BimPlusApiDivision> Divisions
        {
            get { return BimPlusRepository.Divisions; }
        }

        public BimPlusApiDivision SelectedDivision
        {
            get { return BimPlusRepository.SelectedDivision; }
            set
            {
                MvvmCrossNotifyTaskIsBusyChange.Create(this, () => BimPlusRepository.SetSelectedDivisionAsync(value));
                FinishPropertySet();
                SelectedModelCallBack?.Invoke();
            }
        }

        public IList<BimPlusApiRevision> Revisions
        {
            get { return BimPlusRepository.Revisions; }
        }

        public BimPlusApiRevision SelectedRevision
        {
            get { return BimPlusRepository.SelectedRevision; }
            set
            {
                // Revision selection is set synchronously, with no busy tracking and no hook
                // afterwards.
                BimPlusRepository.SetSelectedRevision(value);
                FinishPropertySet();
            }
        }

        /// <summary>
        /// Passes the current Settings, which the selection setters keep updated, to the connection
        /// info creator.
        /// </summary>
        protected BimPlusApiConnectionInfo CreateBimPlusApiConnectionForExport()
        {
            return connectionInfoCreator.CreateBimPlusApiConnectionForExport(Settings);
        }
    }
}
