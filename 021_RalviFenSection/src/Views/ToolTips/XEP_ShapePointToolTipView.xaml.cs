using System.Windows.Controls;
using Unity;
using RalviFen.Section.Abstract.Services;
using RalviFen.Section.Abstract.Tooltip;

namespace RalviFen.Section.Views.ToolTips
{
    /// <summary>The view for editing shape points.</summary>
    public partial class XEP_ShapePointToolTipView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_ShapePointToolTipView"/> class.</summary>
        public XEP_ShapePointToolTipView(IRalviFenToolTipService toolTipService)
        {
            InitializeComponent();

            // The shape-point editor uses the view model kept by the tooltip service, not an
            // instance of its own.
            this.DataContext = toolTipService.ShapePointToolTipViewModel;
        }
    }
}
