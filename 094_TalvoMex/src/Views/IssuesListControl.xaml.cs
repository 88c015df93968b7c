/*
 * Loads the layout, then puts an IssueListControl built from the integration object into the
 * IssueList element.
 */
using BimPlus.Client.Integration;
using BimPlus.Client.WebControls.WPF;
using System.Windows.Controls;

namespace TalvoMex.Views
{
    public partial class IssuesListControl : UserControl
    {
        public IssuesListControl(IntegrationBase intBase)
        {
            InitializeComponent();

            var issueList = new IssueListControl(intBase);

            IssueList.Content = issueList;
        }
    }
}
