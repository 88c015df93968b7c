using System.Windows.Controls;

namespace RalviFen.Section.Views.ToolTips
{
    /// <summary>The view for the cross-section tooltip.</summary>
    public partial class RalviFenTooltipView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="RalviFenTooltipView"/> class.</summary>
        public RalviFenTooltipView()
        {
            // This only loads the XAML; bindings rely on the DataContext inherited from whatever
            // hosts this view.
            InitializeComponent();
        }
    }
}
