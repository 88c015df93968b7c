/*
 * Loads the layout, then places an IssueDetailsControl built from the given integration object
 * into the IssueDetails element.
 */
using System.Windows.Controls;
using BimPlus.Client.Integration;
using BimPlus.Client.WebControls.WPF;

namespace TalvoMex.Views
{
    public partial class IssueDetailControl : UserControl
    {
        public IssueDetailControl(IntegrationBase intBase)
        {
            InitializeComponent();

            var detailsControl = new IssueDetailsControl(intBase);

            IssueDetails.Content = detailsControl;
        }
    }
}
