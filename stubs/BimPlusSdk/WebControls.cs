// Stand-in for the BIM+ SDK's WPF controls (BimPlus.Client.WebControls.WPF): the task list and the task details
// of the connection's current project; here empty panels, the task data being the server's.
using System.Windows.Controls;
using BimPlus.Client.Integration;

namespace BimPlus.Client.WebControls.WPF
{
    public class IssueListControl : UserControl
    {
        public IssueListControl(IntegrationBase integrationBase)
        {
            Content = new ListBox();
        }
    }

    public class IssueDetailsControl : UserControl
    {
        public IssueDetailsControl(IntegrationBase integrationBase)
        {
            Content = new TextBlock();
        }
    }
}
