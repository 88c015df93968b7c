/*
 * Drives the BIM+ export setting screen. On it the user picks a team, project and division, can
 * create a project or division on the service, and then opens either the result export or the
 * plain BIM export view. The constructor registers two application event handlers. One refreshes
 * the three child setting view models from the current selections when the core model changes. The
 * other re-raises all properties when export settings change. Both tokens are released in Dispose,
 * and IDataErrorInfo reports empty names only for items currently in creation mode.
 */
namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    using System;
    using System.ComponentModel;
    using ModelExchanger.BimPlus.Client.Contracts;
    using ModelExchanger.BimPlus.Client.Models;
    using ModelExchanger.BimPlus.Conversion.Contracts;
    using MvvmCross.ViewModels;
    using MvvmCross.Commands;
    using GarveNor.CodeContracts;
    using ModelExchanger.AnalysisDataModel;
    using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
    using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
    using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
    using System.Threading.Tasks;
    using DraneNia.Kernel.Common.Contracts.Application;
    using DraneNia.Kernel.Common.Models.App;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
    using DraneNia.BimExchange.Core.Contracts.Application;
    using DraneNia.BimExchange.Core.Implementation.Authentication;
    using DraneNia.BimExchange.Core.Models.Events;
    using DraneNia.BimExchange.Core.Implementation.CoreModel;
    using DraneNia.BimExchange.Core.Implementation.ViewModels.BimPlus;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
    using DraneNia.BimExchange.Core.Models.ViewModel;
    /// <summary>
    /// View model for the bim plus settings.
    /// </summary>
    public partial class BimPlusExportSettingViewModel : BimPlusBaseViewModel, IMvvmCrossEmbeddedViewModel<BimPlusExportSettingViewModel>, IDisposable, IDataErrorInfo
    {
        /// <summary>
        /// Core model service instance.
        /// </summary>
        private readonly ICoreModelService coreModelService;

        /// <summary>
        /// Event token for changed core model
        /// </summary>
        private readonly ApplicationCallBackToken coreModelChangedEventToken;

        /// <summary>
        /// Event token for chhanged core model export setting
        /// </summary>
        private readonly ApplicationCallBackToken coreModelExportSettingChangedToken;

        /// <summary>
        /// Gets the <see cref="BimPlusExportSettingRevisionViewModel"/>.
        /// </summary>
        public BimPlusExportSettingRevisionViewModel RevisionSetting { get; private set; }

        /// <summary>
        /// Gets the <see cref="BimPlusExportSettingHelpViewModelBase"/> for the model.
        /// </summary>
        public BimPlusExportSettingHelpViewModelBase ModelSetting { get; private set; }

        /// <summary>
        /// Gets the <see cref="BimPlusExportSettingHelpViewModelBase"/> for the project.
        /// </summary>
        public BimPlusExportSettingHelpViewModelBase ProjectSetting { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusExportSettingViewModel"/> class.
        /// </summary>
        /// <param name="coreModelService"><see cref="ICoreModelService"/> instance.</param>
        public BimPlusExportSettingViewModel(IBimExchangeApplicationContextService appContext, IBimExchangeAuthenticationService authenticationService, IIocAdapter<IBimPlusApiConnectionInfoCreator> connectionCreator, IIocAdapter<IBimPlusRepository> bimPlusRepository, ICoreModelService coreModelService)
            : base(appContext, authenticationService, connectionCreator, bimPlusRepository)
        {
            // --- properties ---
            this.coreModelService = Guard.IsNotNull(coreModelService, nameof(coreModelService));

            // --- application event handlers ---
            this.coreModelChangedEventToken = AppContextService.EventHandlers.AddApplicationEventChangeHandler(actualModel => this.CoreModelChangedHandler(), typeof(CoreModelChangedEventPayLoad));
            // An export-setting change only refreshes bindings; feeding new names into the child
            // settings is left to the core-model handler.
            this.coreModelExportSettingChangedToken = AppContextService.EventHandlers.AddApplicationEventChangeHandler((payload) => RaiseAllPropertiesChanged(), typeof(CoreModelExportSettingChangedPayload));

            // PrepareSettings runs before the handler call because UpdateAllSetting dereferences
            // ProjectSetting, ModelSetting and RevisionSetting without null checks. The handler
            // call then seeds the child settings with whatever team, project and division are
            // selected at construction.
            this.PrepareSettings();
            this.CoreModelChangedHandler();
        }

        /// <inheritdoc />
        public override async Task Initialize()
        {
            // The base initialization is awaited before the child settings are refreshed again, so
            // that refresh sees whatever selections the base leaves in place.
            await base.Initialize();

            this.CoreModelChangedHandler();
            
            await this.RaiseAllPropertiesChanged();

            // In connected mode all three selections are expected. If any is missing, the
            // connection-problem view is opened, but the method does not return and still switches
            // revision creation on below.
            if (this.IsConnectedMode)
            {
                 if (this.SelectedTeam == null || this.SelectedProject == null || this.SelectedDivision == null)
                 {
                    await this.AuthenticationService.Navigation.Navigate<BimPlusExportComposedFileConnectionProblemViewModel>();
                 }
            }
            // Revision creation is switched on for every initialized instance. As a result,
            // PrepareExportContext attaches a RevisionInfo and ErrorRevisionName starts validating
            // the revision name. The second property refresh publishes this state.
            this.RevisionSetting.IsCreation = true;
            await this.RaiseAllPropertiesChanged();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Dispose implementation.
        /// </summary>
        /// <param name="disposing">Flag for disposing.</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null-conditional access lets Dispose run even when the context or its handler
                // collection is absent. Unregistering both constructor tokens stops
                // CoreModelChangedHandler and the property refresh from firing on this instance.
                this.AppContextService?.EventHandlers?.DoUnregisterCallBack(this.coreModelChangedEventToken);
                this.AppContextService?.EventHandlers?.DoUnregisterCallBack(this.coreModelExportSettingChangedToken);
            }
        }

        /// <inheritdoc/>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Handlers are unregistered before the child settings are destroyed, so a core-model
            // change arriving during teardown no longer calls Update on them.
            Dispose();
            this.RevisionSetting?.ViewDestroy(viewFinishing);
            this.ModelSetting?.ViewDestroy(viewFinishing);
            this.ProjectSetting?.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Updates all setting.
        /// </summary>
        private void UpdateAllSetting()
        {
            // Each child setting is fed the name one level up: the project setting gets the team
            // name, the model setting gets the project name, and the revision setting gets the
            // division name. A missing selection passes null.
            this.UpdateProjectSetting();
            this.UpdateModelSetting();
            this.UpdateRevisionSetting();
        }

        /// <summary>
        /// Updates the project setting.
        /// </summary>
        private void UpdateProjectSetting()
        {
            this.ProjectSetting.Update(this.SelectedTeam?.Name);
        }

        /// <summary>
        /// Updates the model setting.
        /// </summary>
        private void UpdateModelSetting()
        {
            this.ModelSetting.Update(this.SelectedProject?.Name);
        }

        /// <summary>
        /// Updates the revision setting.
        /// </summary>
        private void UpdateRevisionSetting()
        {
            this.RevisionSetting.Update(this.SelectedDivision?.Name);
        }

        /// <summary>
        /// Gets a value indicating whether any creation is in progress.
        /// </summary>
        /// <value><c>true</c> when any of project or model in creation; otherwise <c>false</c>.</value>
        public bool IsAnyCreation => this.ProjectSetting.IsCreation || this.ModelSetting.IsCreation;

        /// <summary>
        /// Gets a value indicating whether the creation is enabled.
        /// </summary>
        /// <value><c>true</c> when neither model nor project under creation and valid name; otherwise <c>false</c>.</value>
        public bool IsCreationEnabled => !IsAnyCreation && BimPlusExportSettingHelpViewModelBase.IsNameImputedValid(SelectedTeam?.Name);

        /// <summary>
        /// Gets a value indicating whether the create revision button can be visible.
        /// </summary>
        public bool CanCreateRevision => IsCreationEnabled;

        /// <summary>
        /// Information about the actual revisions count.
        /// </summary>
        public string ActualRevisionInfo => "Actual revisions count " + GetRevisionInfo();

        /// <summary>
        /// Gets <see cref="Revisions"/> count.
        /// </summary>
        /// <returns>The count of the revisions.</returns>
        private string GetRevisionInfo()
        {
            // A null Revisions collection is shown as "0", so ActualRevisionInfo reads "Actual
            // revisions count 0" instead of failing. With three revisions it reads "Actual
            // revisions count 3".
            return Revisions != null ? Revisions.Count.ToString() : "0";
        }

        /// <summary>
        /// Gets the command stopping the creation.
        /// </summary>
        public IMvxCommand StopCreationCommand
        {
            get 
            {
                // A new command is built on every property read. Its can-execute check reads the
                // current creation flags, so stopping is offered only while the project or model
                // setting is in creation mode.
                return new MvxCommand(StopCreationCommand_Execute, () => IsAnyCreation);
            }
        }

        /// <summary>
        /// Stop the creation of all the items if any.
        /// </summary>
        private void StopCreationCommand_Execute()
        {
            // Each setting is reset independently, so when both are in creation mode both leave it
            // in one call. A setting not in creation mode is left untouched.
            if (ProjectSetting.IsCreation)
            {
                ProjectSetting.UpdateAfterCreation();
            }

            if (ModelSetting.IsCreation)
            {
                ModelSetting.UpdateAfterCreation();
            }
        }

        /// <summary>
        /// Gets the project creation command.
        /// </summary>
        public IMvxAsyncCommand CreateProjectCommand
        {
            get
            {
                // The project setting's name-validity check doubles as the can-execute predicate.
                // Like the other command properties, a new command instance is produced on each
                // read.
                return this.CreateCommandWithIsBusyReThrowAsync(this.CreateProjectCommand_ExecuteAsync, this.ProjectSetting.IsNameValid);
            }
        }

        /// <summary>
        /// <see cref="CreateProjectCommand" /> command task.
        /// </summary>
        private async Task CreateProjectCommand_ExecuteAsync()
        {
            // Validity is checked again at execution because the command can be executed without
            // its predicate being consulted. An invalid name returns without calling the service.
            if (!this.ProjectSetting.IsNameValid())
            {
                return;
            }

            // The created project is added to the local list and selected before the project
            // setting leaves creation mode, so it becomes the current project at once. If the
            // service call throws, none of these steps run.
            var project = await BimPlusClient.CreateProjectAsync(this.ProjectSetting.Name);
            this.Projects.Add(project);
            this.SelectedProject = project;
            this.ProjectSetting.UpdateAfterCreation();
        }

        /// <summary>
        /// Gets the model creation command.
        /// </summary>
        public IMvxAsyncCommand CreateDivisionCommand
        {
            get
            {
                // Divisions are created through the model setting: its name validity gates the
                // command and its name is used for the new division.
                return this.CreateCommandWithIsBusyReThrowAsync(this.CreateDivisionCommand_ExecuteAsync, this.ModelSetting.IsNameValid);
            }
        }

        /// <summary>
        /// <see cref="CreateDivisionCommand" /> command task.
        /// </summary>
        private async Task CreateDivisionCommand_ExecuteAsync()
        {
            if (!this.ModelSetting.IsNameValid())
            {
                return;
            }

            // The division is created under SelectedProject. It is then appended and selected, and
            // the model setting leaves creation mode through the same call StopCreationCommand
            // uses.
            var division = await BimPlusClient.CreateDivisionAsync(this.SelectedProject, this.ModelSetting.Name);
            this.Divisions.Add(division);
            this.SelectedDivision = division;
            this.ModelSetting.UpdateAfterCreation();
        }

        /// <summary>
        /// Gets the command for results export.
        /// </summary>
        public IMvxAsyncCommand ExportResultsCommand
        {
            get
            {
                return this.CreateCommandWithIsBusyReThrowAsync(this.ExportResultsCommand_ExecuteAsync, this.CanExportResultsCommand);
            }
        }

        /// <summary>
        /// <see cref="ExportResultsCommand" /> command task.
        /// </summary>
        private async Task ExportResultsCommand_ExecuteAsync()
        {
            // The result export view receives the same connection and revision context as the
            // plain BIM export. It is wrapped with a callback that navigates back to the composed
            // export view.
            var exportContext = new BimExchangeResultExportViewModelContext(this.PrepareExportContext()) 
            { 
                NavigationCallBack = () => this.AuthenticationService.Navigation.Navigate<BimPlusExportComposedViewModel>()
            };
            await this.AuthenticationService.Navigation.Navigate<BimExchangeResultExportViewModel, BimExchangeResultExportViewModelContext>(exportContext);
        }

        private bool CanExportResultsCommand()
        {
            // Result export needs all three selections plus a visible result-export button, which
            // in turn needs exportable results and an acceptable export model.
            return this.SelectedTeam != null && this.SelectedProject != null && this.SelectedDivision != null && IsResultExportButtonVisible;
        }

        public bool IsResultExportButtonVisible => coreModelService.CanResultsBeExported() && coreModelService.IsActualExportModelOk();

        /// <summary>
        /// The two export buttons are mutually exclusive: exactly one of them is visible for any
        /// state of the core model service.
        /// </summary>
        public bool IsBimExportButtonVisible => !IsResultExportButtonVisible;

        public bool IsRevisionNameEnabled
        {
            get
            {
                // The revision name is editable only when idle and with team, project and division
                // all selected. Error and the indexer use this to suppress revision-name messages
                // otherwise.
                if (this.IsBusy)
                {
                    return false;
                }

                if (SelectedTeam == null || SelectedProject == null || SelectedDivision == null)
                {
                    return false;
                }

                return true;
            }
        }

        public bool IsExportButtonEnabled
        {
            get
            {
                if(this.IsBusy)
                {
                    return false;
                }

                // This check returns false only when none of team, project and division is
                // selected; a partial selection passes it.
                if (this.SelectedTeam == null && this.SelectedProject == null && this.SelectedDivision == null)
                {
                    return false;
                }
                
                // In revision creation mode, an empty or whitespace revision name disables the
                // button through ErrorRevisionName. Outside creation mode the name is not checked.
                if (this.RevisionSetting.IsCreation && !string.IsNullOrWhiteSpace(this.ErrorRevisionName))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets the command for bim export.
        /// </summary>
        public IMvxAsyncCommand ExportBimCommand
        {
            get
            {
                return this.CreateCommandWithIsBusyReThrowAsync(this.ExportBimCommand_ExecuteAsync, this.CanExportBimCommand);
            }
        }

        /// <summary>
        /// <see cref="ExportBimCommand" /> command task.
        /// </summary>
        private async Task ExportBimCommand_ExecuteAsync()
        {
            await this.AuthenticationService.Navigation.Navigate<BimPlusExportViewModel, BimPlusExportViewModelContext>(this.PrepareExportContext());
        }

        /// <summary>
        /// Prepares export context.
        /// </summary>
        /// <returns></returns>
        private BimPlusExportViewModelContext PrepareExportContext()
        {
            // RevisionInfo is null when revision creation is off; otherwise it carries the current
            // revision name and description. The connection info is taken from
            // CreateBimPlusApiConnectionForExport at the moment of the call.
            return new BimPlusExportViewModelContext
            {
                BimPlusApiConnectionInfo = this.CreateBimPlusApiConnectionForExport(),
                RevisionInfo = this.RevisionSetting.IsCreation ? new RevisionInfo(this.RevisionSetting.Name, this.RevisionSetting.Description) : null,
                NavigationCallBack = () => this.AuthenticationService.Navigation.Navigate<BimPlusExportComposedViewModel>()
            };
        }

        private bool CanExportBimCommand()
        {
            // Unlike result export, plain BIM export does not require results. It needs only the
            // three selections and an acceptable export model.
            return this.SelectedTeam != null && this.SelectedProject != null && this.SelectedDivision != null && coreModelService.IsActualExportModelOk();
        }

        /// <summary>
        /// Core model changed event handler.
        /// </summary>
        private void CoreModelChangedHandler()
        {
            // The constructor and Initialize call this directly. The core-model-changed event also
            // calls it, ignoring its payload.
            this.UpdateAllSetting();
        }

        /// <summary>
        /// Gets revision name setting.
        /// </summary>
        public string RevisionName
        {
            get
            {
                return this.RevisionSetting.Name;
            }

            set
            {
                // The wrapper stores nothing itself; the name lives on the child setting and is
                // read back from there for validation and export.
                this.RevisionSetting.Name = value;
            }
        }

        public string ErrorRevisionName
        {
            get
            {
                // Validation applies only in creation mode. When an existing item is used instead,
                // the field reports no error whatever it contains.
                if (!this.RevisionSetting.IsCreation)
                {
                    return null;
                }

                return this.ValidateString(this.RevisionName, nameof(this.RevisionName));
            }
        }

        /// <summary>
        /// Gets the model name setting.
        /// </summary>
        public string ModelName
        {
            get
            {
                return this.ModelSetting.Name;
            }

            set
            {
                this.ModelSetting.Name = value;
            }
        }

        public string ErrorModelName
        {
            get
            {
                if (!this.ModelSetting.IsCreation)
                {
                    return null;
                }

                return this.ValidateString(this.ModelName, nameof(this.ModelName));
            }
        }

        /// <summary>
        /// Gets the project name setting.
        /// </summary>
        public string ProjectName
        {
            get
            {
                return this.ProjectSetting.Name; 
            }

            set
            {
                this.ProjectSetting.Name = value;
            }
        }

        public string ErrorProjectName
        {
            get
            {
                if (!this.ProjectSetting.IsCreation)
                {
                    return null;
                }

                return this.ValidateString(this.ProjectName, nameof(this.ProjectName));
            }
        }

        /// <summary>
        /// Validates string
        /// </summary>
        /// <param name="text">Text to validate.</param>
        /// <returns>Error message.</returns>
        public string ValidateString(string text, string name)
        {
            // Only null, empty and whitespace-only text fail. For example, ValidateString(" ",
            // "ModelName") returns "ModelName: cannot be empty.", while any non-blank text returns
            // null.
            if (string.IsNullOrWhiteSpace(text))
            {
                return $"{name}: cannot be empty.";
            }

            return null;
        }

        public string Error
        {
            get
            {
                // Messages are concatenated without a separator and only for enabled fields. With
                // model and project names both empty, in creation mode and enabled, the result is
                // "ModelName: cannot be empty.ProjectName: cannot be empty.". An empty result
                // becomes null.
                string result = string.Empty;

                if (!string.IsNullOrWhiteSpace(this.ErrorRevisionName))
                {
                    result += IsRevisionNameEnabled ? this.ErrorRevisionName : string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(this.ErrorModelName))
                {
                    result += ModelSetting.IsEnabled ? this.ErrorModelName : string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(this.ErrorProjectName))
                {
                    result += ProjectSetting.IsEnabled ? this.ErrorProjectName : string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(result))
                {
                    return result;
                }

                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the three name properties are validated; any other column returns null. The
                // revision case breaks out of the switch when enabled and reaches the final
                // return, while the model and project cases return inside the switch.
                switch (columnName)
                {
                    case nameof(RevisionName):
                        if (!IsRevisionNameEnabled)
                        {
                            return null;
                        }

                        break;

                    case nameof(ModelName):
                        if (!ModelSetting.IsEnabled)
                        {
                            return null;
                        }

                        return this.ErrorModelName;

                    case nameof(ProjectName):
                        if (!ProjectSetting.IsEnabled)
                        {
                            return null;
                        }

                        return this.ErrorProjectName;

                    default:
                        return null;
                }

                return this.ErrorRevisionName;
            }
        }

        /// <summary>
        /// The three Show*Info helpers all return IsNotConnectedMode, so they are always true or
        /// false together.
        /// </summary>
        private bool ShowProjectInfo()
        {
            return this.IsNotConnectedMode;
           
        }

        private bool ShowDivisionInfo()
        {
            return this.IsNotConnectedMode;
        }

        private bool ShowTeamInfo()
        {
            return this.IsNotConnectedMode;
        }

        private void RaiseOtherPropertyChanged()
        {
            // Refreshes the model and revision settings from the selected project and division,
            // leaving the project setting as it is.
            this.UpdateModelSetting();
            this.UpdateRevisionSetting();
        }
    }
}
