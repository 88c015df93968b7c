using System.Windows.Controls;
using Unity;
using RalviFen.Section.Abstract.Services;
using RalviFen.Section.Abstract.Tooltip;

namespace RalviFen.Section.Views.ToolTips
{
    /// <summary>The view for the creation and support of bars and layers in rows.</summary>
    public partial class XEP_LayerBarToolTipView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_LayerBarToolTipView"/> class.</summary>
        public XEP_LayerBarToolTipView(IRalviFenToolTipService toolTipService)
        {
            InitializeComponent();

            // DataContext comes from the tooltip service passed in, so the service must exist
            // before this view is built.
            this.DataContext = toolTipService.LayerBarViewModel;
        }
    }
}
