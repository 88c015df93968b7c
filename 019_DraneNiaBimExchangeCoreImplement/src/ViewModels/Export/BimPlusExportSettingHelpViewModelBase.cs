using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using System;
using GarveNor.CodeContracts;
using System.Threading.Tasks;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    /// <summary>
    /// BimPlus export setting ViewModel
    /// </summary>
    public class BimPlusExportSettingHelpViewModelBase : MvvmCrossViewModelBase
    {
        /// <summary>
        /// Check wether the Connected Mode is not available in the possible contact.
        /// </summary>
        private readonly Func<bool> isNotConnectedModeCallBack;

        /// <summary>
        /// Indicates if the Tortetra model is considered to be a new model
        /// </summary>
        private bool isCreation;

        /// <summary>
        /// The name
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// Checks wether the BimPlus project selection part can be enabled.
        /// </summary>
        private bool isEnabled = true;

        /// <summary>
        /// The raised all callback.
        /// </summary>
        private Func<Task> raisedAllCallBack;

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusExportSettingHelpViewModelBase" /> class.
        /// </summary>
        /// <param name="isNotConnectedModeCallBack">Callback to ask wether the connected mode is not possible to be used.</param>
        /// <param name="raisedAllCallBack">Callback to inform of property changed.</param>
        public BimPlusExportSettingHelpViewModelBase(Func<bool> isNotConnectedModeCallBack, Func<Task> raisedAllCallBack)
        {
            // The callback is invoked on every read of CanShowSelection, so null is rejected up
            // front.
            this.isNotConnectedModeCallBack = Guard.IsNotNull(isNotConnectedModeCallBack, nameof(isNotConnectedModeCallBack));
            // Checked non-null here, but it is set to null on dispose, so every later call uses
            // the null-conditional.
            this.raisedAllCallBack = Guard.IsNotNull(raisedAllCallBack, nameof(raisedAllCallBack));
        }

        /// <summary>
        /// Initializes any data which needs to be initialized asynchronously (Called once by the MvxFramework).
        /// </summary>
        /// <returns>Asynchronous task.</returns>
        public override async Task Initialize()
        {
            await base.Initialize();
            await this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping the callback stops a destroyed view model from notifying its parent if
                // a setter still runs.
                this.raisedAllCallBack = null;
            }
        }

        /// <summary>
        /// Called when the view is destroyed.
        /// </summary>
        /// <param name="viewFinishing">if set to <c>true</c> [view finishing].</param>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            Dispose();
        }

        /// <summary>
        /// Updates the name state with the provided parent selection name.
        /// </summary>
        /// <param name="parentName">Name of the parent selection.</param>
        public void Update(string parentName)
        {
            // A blank or whitespace parent name disables name editing.
            this.IsEnabled = IsNameImputedValid(parentName);
        }

        /// <summary>
        /// Update the state after a creation from the provided input state.
        /// </summary>
        public void UpdateAfterCreation()
        {
            // The field is cleared directly so no property change is raised for the name; the
            // IsCreation setter below then raises all properties.
            this.name = null;
            this.IsCreation = false;
        }

        /// <summary>
        /// Indicates wether the name state stored is valid as an name.
        /// </summary>
        /// <returns><c>True</c> if it's valid / otherwise <c>false</c>.</returns>
        public bool IsNameValid()
        {
            return IsNameImputedValid(this.name);
        }

        /// <summary>
        /// Checks if the imputed keyword is valid or not.
        /// </summary>
        /// <param name="testedName">The tested name.</param>
        /// <returns>If it's valid / otherwise <c>false</c>.</returns>
        public static bool IsNameImputedValid(string testedName)
        {
            // Null, empty and whitespace-only names are all invalid.
            return !string.IsNullOrWhiteSpace(testedName);
        }

        /// <summary>
        /// Gets or sets the name of the file or directory to save.
        /// </summary>
        /// <value>The name of the file or directory to save.</value>
        public string Name
        {
            get { return this.name; }
            // Notifies its own bindings and then the parent, whose state may depend on the name.
            set { this.name = value; this.RaiseAllPropertiesChanged(); this.raisedAllCallBack?.Invoke(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is creation.
        /// </summary>
        /// <value><c>true</c> if this instance is creation; otherwise, <c>false</c>.</value>
        public bool IsCreation
        {
            get { return this.isCreation; }
            // Switching mode always clears the typed name, so a name from the other mode is never
            // kept.
            set { this.isCreation = value; this.name = null; this.RaiseAllPropertiesChanged(); this.raisedAllCallBack?.Invoke(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the file name can be edited.
        /// </summary>
        /// <value>The boolean value indicating if the file name can be edited or not.</value>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.isEnabled = value; this.RaiseAllPropertiesChanged(); this.raisedAllCallBack?.Invoke(); }
        }

        /// <summary>
        /// Gets a boolean value indicating if we can show the selection mode in UI.
        /// </summary>
        /// <value>Boolean value indicating if we can show the selection mode in UI.</value>
        public bool CanShowSelection => !this.isNotConnectedModeCallBack.Invoke() || !this.IsCreation;

        /// <summary>
        /// Gets a boolean value indicating if we can show the creation mode in UI.
        /// </summary>
        /// <value>Boolean value indicating if we can show the creation mode in UI.</value>
        public bool CanShowCreation => !this.CanShowSelection;
    }
}
