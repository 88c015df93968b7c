/*
 * User control whose reload button asks the shared BimPlusConnector to rerun its task manager
 * worker, passing this control's dispatcher.
 */
using System.Windows;
using System.Windows.Controls;

namespace TalvoMex.Views
{
    /// <summary>
    /// Interaktionslogik für ReloadNeededView.xaml
    /// </summary>
    public partial class ReloadNeededView : UserControl
    {
        public ReloadNeededView()
        {
            InitializeComponent();
        }

        private async void ReloadButton_Click(object sender, RoutedEventArgs e)
        {
            await BimPlusConnector.Instance.ReloadTaskManagerWorker(this.Dispatcher);
        }
    }
}
