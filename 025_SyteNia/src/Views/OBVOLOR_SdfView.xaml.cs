/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace SyteNia.Views
{
    public partial class OBVOLOR_SdfView : UserControl
    {
        public OBVOLOR_SdfView()
        {
            InitializeComponent();
        }
    }
}
