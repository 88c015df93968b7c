namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    using System;

    /// <summary>
    /// BimPlus export package description model.
    /// </summary>
    /// <seealso cref="BimPlusExportSettingHelpViewModelBase" />
    public sealed class BimPlusExportSettingRevisionViewModel : BimPlusExportSettingHelpViewModelBase
    {
        /// <summary>
        /// The desccription
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusExportSettingRevisionViewModel" /> class.
        /// </summary>
        /// <param name="isNotConnectedModeCallBack">Callback to ask wether the connected mode is not possible to be used.</param>
        /// <param name="raisedAllCallBack">Callback to inform of property changed.</param>
        public BimPlusExportSettingRevisionViewModel(Func<bool> isNotConnectedModeCallBack, Func<System.Threading.Tasks.Task> raisedAllCallBack)
            : base(isNotConnectedModeCallBack, raisedAllCallBack)
        {
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return this.description; }
            // Unlike Name, this raises only its own change and does not call the parent callback,
            // so the parent is not told of description edits.
            set { this.description = value; this.RaisePropertyChanged(() => this.Description); }
        }
    }
}
