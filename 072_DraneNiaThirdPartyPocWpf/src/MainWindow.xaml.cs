/*
 * Hosts a spreadsheet control and connects it to the view model held in DataContext. On load it
 * takes the first command-line argument as a config path and hands the view model two callbacks:
 * one imports an xlsx file into the spreadsheet, the other exports the current workbook to a file.
 * Both callbacks marshal onto the window's dispatcher first. On unload the view model is disposed.
 * Four buttons show view-model text values in alert dialogs.
 */
#pragma warning disable RCS1018 // Add accessibility modifiers.
#pragma warning disable RCS1140 // Add exception handling.

using System.IO;
using System.Windows;
using DraneNia.ThirdParty.Poc.Wpf.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace DraneNia.ThirdParty.Poc.Wpf
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A DataContext of another type throws InvalidCastException here; a null DataContext
        /// yields null, which then fails at the first member access.
        /// </summary>
        private ThirdPartySdkViewModel ViewModelProxy => (ThirdPartySdkViewModel)this.DataContext;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs routedEventArgs)
        {
            string configFileFullName = string.Empty;
            App app = (App)Application.Current;
            if (app != null)
            {
                // Null or empty args leave the path as an empty string, which the view model
                // treats as a missing config file and reports as not started.
                if (app.args?.Length > 0)
                {
                    configFileFullName = app.args[0];
                }
            }
            // The wrappers are passed instead of ImportSaf and ExportSaf, so callers on any thread
            // reach the spreadsheet through the UI dispatcher.
            ViewModelProxy.WindowLoaded(configFileFullName,
                                        this.ImportSafDispatcher,
                                        this.ExportSafDispatcher);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            ViewModelProxy.Dispose();
        }

        /// <summary>
        /// Dispatcher.Invoke blocks the caller until the export has finished, so the file is
        /// complete on disk when this returns.
        /// </summary>
        private void ExportSafDispatcher(string fileFullName)
        {
            this.Dispatcher.Invoke(() =>
            {
                this.ExportSaf(fileFullName);
            });
        }

        private void ExportSaf(string fileFullName)
        {
            XlsxFormatProvider provider = new XlsxFormatProvider();
            // FileMode.Create replaces an existing file of the same name instead of failing.
            using (Stream output = new FileStream(fileFullName, FileMode.Create))
            {
                provider.Export(this.RadSpreadsheet.Workbook, output);
            }
        }

        private void ImportSafDispatcher(string fileFullName, string msg)
        {
            this.Dispatcher.Invoke(() =>
            {
                this.ImportSaf(fileFullName, msg);
            });
        }

        /// <summary>
        /// An empty or whitespace path means there is nothing to open: a new workbook is created
        /// and the message is written into the cell at row index 1, column index 1.
        /// </summary>
        private void ImportSaf(string fileFullName, string msg)
        {
            if (string.IsNullOrWhiteSpace(fileFullName))
            {
                this.RadSpreadsheet.Workbook = new Workbook();
                Worksheet worksheet = this.RadSpreadsheet.Workbook.Worksheets.Add();
                CellSelection cell = worksheet.Cells[1, 1];
                cell.SetValue(msg);
                return;
            }
            XlsxFormatProvider provider = new XlsxFormatProvider();
            // FileMode.Open throws if the file is missing, and Dispatcher.Invoke carries that
            // exception back to whoever invoked the callback.
            using (Stream input = new FileStream(fileFullName, FileMode.Open))
            {
                this.RadSpreadsheet.Workbook = provider.Import(input);
            }
        }

        /// <summary>
        /// Each Show handler reads the current view-model value at click time, so the dialog shows
        /// whatever the last response or command left there.
        /// </summary>
        private void ShowResponse_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            DialogParameters alertMsg = new DialogParameters
            {
                Header = "Response !",
                Content = this.ViewModelProxy.Response,
                LeftOffset = 150d
            };

            RadWindow.Alert(alertMsg);
        }

        private void ShowApi_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            DialogParameters alertMsg = new DialogParameters
            {
                Header = "API !",
                Content = ViewModelProxy.ApiLogLabel,
                LeftOffset = 150d
            };

            RadWindow.Alert(alertMsg);
        }

        private void ShowMessage_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            DialogParameters alertMsg = new DialogParameters
            {
                Header = "Message !",
                Content = ViewModelProxy.MsgLabel,
                LeftOffset = 150d
            };

            RadWindow.Alert(alertMsg);
        }

        private void ShowBackUp_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            DialogParameters alertMsg = new DialogParameters
            {
                Header = "Back up folder !",
                Content = ViewModelProxy.BackUpFolder,
                LeftOffset = 150d
            };

            RadWindow.Alert(alertMsg);
        }
    }
}
#pragma warning restore RCS1140 // Add exception handling.
#pragma warning restore RCS1018 // Add accessibility modifiers.
