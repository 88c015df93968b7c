/*
 * Builds the project, model and revision setting view models and chains the selection callbacks: a
 * chosen team updates the project setting, a chosen project updates the model setting, and a
 * chosen model updates the revision setting.
 */
namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    /// <summary>
    /// The project, model and revision settings, each named after the selection above it.
    /// </summary>
    public partial class BimPlusExportSettingViewModel
    {
        private void PrepareSettings()
        {
            // The not-connected check is passed as a lambda, so each helper reads the current mode
            // when it evaluates it rather than a copy taken here.
            this.ProjectSetting = new BimPlusExportSettingHelpViewModelBase(() => this.IsNotConnectedMode, this.RaiseAllPropertiesChanged);
            this.ModelSetting = new BimPlusExportSettingHelpViewModelBase(() => this.IsNotConnectedMode, this.RaiseAllPropertiesChanged);
            this.RevisionSetting = new BimPlusExportSettingRevisionViewModel(() => this.IsNotConnectedMode, this.RaiseAllPropertiesChanged);
            this.SelectedTeamCallBack = this.UpdateProjectSetting;
            this.SelectedProjectCallBack = this.UpdateModelSetting;
            this.SelectedModelCallBack = this.UpdateRevisionSetting;
        }
    }
}
