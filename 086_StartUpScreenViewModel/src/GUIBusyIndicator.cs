/*
 * Holds the busy-indicator state that the main window binds to, and is exported through MEF as the
 * XEP_IGUIBusyIndicator that MainWindowViewModel receives. The setters depend on each other.
 * Setting IsBusy clears the canceling flag. DisplayCancelButton copies its value into
 * DisplayShowSEButton. Setting Canceling to true replaces BusyContent with the canceling text and
 * hides both buttons. Each setter raises PropertyChanged on every assignment, even when the value
 * does not change.
 */
using XEP_Interfaces;
using XEP_Common;
using System.ComponentModel.Composition;

namespace StartUpScreen.ViewModel
{
    /// <summary>
    /// busy indicator impelmentation within program NORDEVAN main window.
    /// </summary>
    [Export(typeof(XEP_IGUIBusyIndicator))]
    class GUIBusyIndicator : NotifyPropertyChangedImpl, XEP_IGUIBusyIndicator
    {
        #region private field

        private bool _isBusy = false;
        private string _busyContent = string.Empty;
        private bool _isCanceling = false;
        private bool _isDisplayCancelButton = false;
        private bool _isDisplayShowSEButton = false;

        #endregion

        #region public methods

        public string BusyContent { get { return _busyContent; } set { _busyContent = value; NotifyPropertyChanged("BusyContent"); } }
        /// <summary>
        /// Any IsBusy assignment resets _isCanceling, but raises no "Canceling" notification, so a
        /// binding on Canceling keeps its old value until something re-reads it.
        /// </summary>
        public bool IsBusy { get { return _isBusy; } set { _isBusy = value; _isCanceling = false; NotifyPropertyChanged("IsBusy"); } }
        /// <summary>
        /// if display cancel button.
        /// if true, DisplayShowSEButton is also set true.
        /// </summary>
        public bool DisplayCancelButton { get { return _isDisplayCancelButton; } set { _isDisplayCancelButton = value; DisplayShowSEButton = value; if (_isDisplayCancelButton) { _isCanceling = false; } NotifyPropertyChanged("DisplayCancelButton"); } }
        /// <summary>
        /// if display ShowSEButton.
        /// </summary>
        public bool DisplayShowSEButton { get { return _isDisplayShowSEButton; } set { _isDisplayShowSEButton = value; NotifyPropertyChanged("DisplayShowSEButton"); } }
        /// <summary>
        /// canceling status
        /// </summary>
        public bool Canceling { get { return _isCanceling; } set { _isCanceling = value; if (_isCanceling) { BusyContent = ResTrans.Resources.CancelingOperation; DisplayCancelButton = false; } NotifyPropertyChanged("Canceling"); } }

        #endregion
    }
}
