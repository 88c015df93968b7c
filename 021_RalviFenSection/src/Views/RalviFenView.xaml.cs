/*
 * Plain user control whose code only loads its XAML content.
 */
using System.Windows.Controls;

namespace RalviFen.Section.Views
{
    public partial class RalviFenView : UserControl
    {
        public RalviFenView()
        {
            InitializeComponent();
        }
    }
}
