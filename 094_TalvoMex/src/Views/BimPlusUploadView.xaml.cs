/*
 * Window code-behind that loads its XAML layout and closes UploadWindow when Cancel is clicked.
 */
using System.Windows;

namespace TalvoMex.Views
{
    public partial class BimPlusUploadView : Window
    {
        public BimPlusUploadView()
        {
            InitializeComponent();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            UploadWindow.Close();
        }
    }
}
