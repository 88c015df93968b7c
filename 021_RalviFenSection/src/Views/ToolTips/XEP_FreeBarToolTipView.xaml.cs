using System.Windows.Controls;
using Unity;
using RalviFen.Section.Abstract.Services;
using RalviFen.Section.Abstract.Tooltip;

namespace RalviFen.Section.Views.ToolTips
{
    /// <summary>The view for the creation and support of free bars.</summary>
    public partial class XEP_FreeBarToolTipView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_FreeBarToolTipView"/> class.</summary>
        public XEP_FreeBarToolTipView(IRalviFenToolTipService toolTipService)
        {
            InitializeComponent();

            // The view binds to the free-bar view model held by the tooltip service instead of
            // creating its own.
            this.DataContext = toolTipService.FreeBarViewModel;
        }
    }
}
