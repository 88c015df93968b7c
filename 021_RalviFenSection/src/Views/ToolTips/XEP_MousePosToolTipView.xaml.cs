using System.Windows.Controls;
using Unity;
using RalviFen.Section.Abstract.Services;
using RalviFen.Section.Abstract.Tooltip;

namespace RalviFen.Section.Views.ToolTips
{
    /// <summary>The view that is indicating the current cursor position.</summary>
    public partial class XEP_MousePosToolTipView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_MousePosToolTipView"/> class.</summary>
        public XEP_MousePosToolTipView(IRalviFenToolTipService toolTipService)
        {
            InitializeComponent();

            // This binds to the service's cursor-position view model, which is assigned after
            // InitializeComponent has built the XAML tree.
            this.DataContext = toolTipService.MousePositionOnCrossSectionViewModel;
        }
    }
}
