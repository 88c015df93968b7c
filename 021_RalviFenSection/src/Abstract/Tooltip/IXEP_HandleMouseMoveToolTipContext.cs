using System.Windows;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using RalviFen.Section.Abstract.Shared;

namespace RalviFen.Section.Abstract.Tooltip
{
    /// <summary>
    /// Interface contain data for <see cref="OBVOLOR_ToolTipViewModelBase.HandleMouseMove(IXEP_HandleMouseMoveToolTipContext)"/>  
    /// </summary>
    public interface IXEP_HandleMouseMoveToolTipContext
    {
        /// <summary>
        /// Sets all properties to NULL.    
        /// </summary>
        void Clear();

        /// <summary>
        /// Set point, where tooltipards draw.     
        /// </summary>
        Point ActPoint { get; set; }

        /// <summary>
        /// Set HibtTest value.     
        /// </summary>
        IXEP_VisualHitTestInfo HitTest { get; set; }

        /// <summary>
        /// Set <see cref="IXEP_MousePos2RealPosCalculator"/> value.     
        /// </summary>
        IXEP_MousePos2RealPosCalculator RealPosCalculator { get; set; }
    }
}
