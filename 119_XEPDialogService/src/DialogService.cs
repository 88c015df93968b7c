/*
 * Shows information, error and yes/no question message boxes, and logs every message with how it
 * was answered. Each public method passes its own button and icon to ShowDialog, which decides
 * from DisplayDialog and the per-call display state whether a box is actually shown. DisplayDialog
 * is set once in the constructor from the run-mode info, so it suppresses dialogs for the whole
 * life of the service.
 */
using Microsoft.Practices.Prism.Logging;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using XEP_Interfaces;

namespace XEP_DialogService
{
    /// <summary>
    /// Shared creation policy makes the container hand every importer the same instance, so Caption
    /// and DisplayDialog changes are seen everywhere.
    /// </summary>
    [Export(typeof(XEP_IDialogService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class DialogService : XEP_IDialogService
    {
        ILoggerFacade _logger;

        public string Caption { get; set; }
        public bool DisplayDialog { get; set; }

        #region Constructor
        [ImportingConstructor] // parameters are imported
        public DialogService(ILoggerFacade logger, XEP_IRunModeInfo runInfoModel)
        {
            _logger = logger;
            // A missing run-mode info counts as not started as a child, so dialogs are shown.
            if(runInfoModel != null && runInfoModel.IsStartedAsChild) 
            {
                DisplayDialog = false;
            }
            else
            {
                DisplayDialog = true;
            }
            Caption = ResTrans.Resources.MessageCaption;
        }
        #endregion
        #region private methodes
        MessageBoxResult ShowDialog(string message, XEP_DialogDisplayState state, MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.None)
        {
            MessageBoxResult res = MessageBoxResult.OK;
            string e = " - auto - ";
            // eShowAlways overrides a false DisplayDialog, while eShowNo suppresses the box even
            // when DisplayDialog is true.
            if ( (DisplayDialog || state == XEP_DialogDisplayState.eShowAlways) && (state != XEP_DialogDisplayState.eShowNo))
            {
                // Invoke blocks until the UI thread has run the box, so res holds the user's
                // answer before it is logged and returned.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                 {                     
                     // Without a main window no box appears, yet res stays OK and the entry is
                     // still marked manual.
                     if (Application.Current.MainWindow != null)
                     {
                         res = MessageBox.Show(Application.Current.MainWindow, message, Caption, button, image);
                     }
                 }));
                e = " - manual - ";
            }
            // For example, a suppressed question logs "Save? - auto - OK" and returns OK.
            LogMessage(message + e + res.ToString());
            return res;
        }
        #endregion
        #region ComandHandlers
        public MessageBoxResult ShowInform(string message, XEP_DialogDisplayState state = XEP_DialogDisplayState.eShowDefault)
        {
            return ShowDialog(message,state, MessageBoxButton.OK, MessageBoxImage.None);
        }
        public MessageBoxResult ShowError(string message, XEP_DialogDisplayState state = XEP_DialogDisplayState.eShowDefault)
        {            
            return ShowDialog(message, state, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        public MessageBoxResult ShowQuestion(string message, XEP_DialogDisplayState state = XEP_DialogDisplayState.eShowDefault)
        {            
            return ShowDialog(message, state, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
        #endregion
        void LogMessage(string message)
        {
            if (_logger == null)
                return;
            _logger.Log(message, Category.Info, Priority.Medium);
        }

    }
}
