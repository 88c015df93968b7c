using System.Windows.Controls;

namespace RalviFen.Section.Views.ToolTips
{
    /// <summary>The general view to display events in the cross-section.</summary>
    public partial class XEP_GeneralTrackingView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_GeneralTrackingView"/> class.</summary>
        public XEP_GeneralTrackingView()
        {
            // No DataContext is set here, so bindings use the one inherited from the parent
            // element.
            InitializeComponent();
        }
    }
}
