/*
 * Window code-behind that only loads its XAML layout.
 */
using System.Windows;

namespace TalvoMex.Views
{
    public partial class ImagePreview : Window
    {
        public ImagePreview()
        {
            InitializeComponent();
        }
    }
}
