/*
 * User control code-behind that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace TalvoMex.Views
{
    public partial class LogedinNoProject : UserControl
    {
        public LogedinNoProject()
        {
            InitializeComponent();
        }
    }
}
