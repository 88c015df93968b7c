/*
 * Code-behind for a user control that only loads its XAML layout and adds no behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using BimPlus.Client.Integration;

namespace TalvoMex.Views
{
    /// <summary>
    /// Interaktionslogik für BimPlusRevisionView.xaml
    /// </summary>
    public partial class BimPlusRevisionView : UserControl
    {
        public BimPlusRevisionView()
        {
            InitializeComponent();
        }
    }
}
