/*
 * Code-behind for a window that only loads its XAML layout.
 */
using System.Windows;

namespace TalvoMex.Views
{
    /// <summary>
    /// Interaktionslogik für BimPlusUploadUpdateView.xaml
    /// </summary>
    public partial class BimPlusUploadUpdateView : Window
    {
        public BimPlusUploadUpdateView()
        {
            InitializeComponent();
        }
    }
}
