using System.Collections.Generic;
using System.Windows;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Models.App;
using Microsoft.Win32;

namespace DraneNia.Kernel.MvvmCross.Wpf.Window
{
    /// <summary>
    /// The answers of a tool's window to what the tool asks of the user: a file to open or to save (WPF's file dialogs),
    /// a confirmation (OK/Cancel) and an alert (message box), each shown on the window's thread.
    /// </summary>
    public static class WindowDialogs
    {
        public static void Connect(IWpfExternal external)
        {
            external.ConnectResult(payload => Application.Current.Dispatcher.Invoke(() => OpenFile((OpenFileEventPayload)payload)), typeof(OpenFileEventPayload));
            external.ConnectResult(payload => Application.Current.Dispatcher.Invoke(() => SaveFile((SaveFileEventPayload)payload)), typeof(SaveFileEventPayload));
            external.ConnectResult(payload => Application.Current.Dispatcher.Invoke(() => Confirm((ApplicationUserConfirmEventPayload)payload)), typeof(ApplicationUserConfirmEventPayload));
            external.Connect(payload => Application.Current.Dispatcher.Invoke(() => Alert((ApplicationUserAlertEventPayload)payload)), typeof(ApplicationUserAlertEventPayload));
        }

        private static ApplicationCallBackResult OpenFile(OpenFileEventPayload payload) =>
            new OpenFileEventResult(AskPath(new OpenFileDialog { Multiselect = payload.IsMultiSelect }, payload.FileName, payload.Filter, payload.FilterIndex, payload.InitialDirectory, payload.UserPlaces));

        private static ApplicationCallBackResult SaveFile(SaveFileEventPayload payload)
        {
            var path = AskPath(new SaveFileDialog(), payload.FileName, payload.Filter, payload.FilterIndex, payload.InitialDirectory, payload.UserPlaces);
            return new SaveFileEventResult { FileFullPath = path, IsValid = path != "" };
        }

        /// <summary>
        /// The chosen path, or "" when the user cancels. The payload's filter index counts from 0, the dialog's from 1.
        /// </summary>
        private static string AskPath(FileDialog dialog, string fileName, string filter, int filterIndex, string initialDirectory, IList<string> userPlaces)
        {
            dialog.FileName = fileName;
            dialog.Filter = filter;
            dialog.FilterIndex = filterIndex + 1;
            dialog.InitialDirectory = initialDirectory;
            foreach (var place in userPlaces ?? new string[0]) dialog.CustomPlaces.Add(new FileDialogCustomPlace(place));
            return dialog.ShowDialog() == true ? dialog.FileName : "";
        }

        private static ApplicationCallBackResult Confirm(ApplicationUserConfirmEventPayload payload)
        {
            var answer = MessageBox.Show(payload.Content, string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Question);
            return new ApplicationUserConfirmEventResult { IsOk = answer == MessageBoxResult.OK, IsCancel = answer == MessageBoxResult.Cancel };
        }

        private static void Alert(ApplicationUserAlertEventPayload payload) => MessageBox.Show(payload.Content, payload.Header);
    }
}
