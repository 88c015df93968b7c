using System.Windows;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using RalviFen.Section.Abstract.Shared;
using RalviFen.Section.Abstract.Tooltip;

namespace RalviFen.Section.Concrete.Tooltip
{
    /// <summary>
    /// Context for change tip
    /// </summary>
    public class OBVOLOR_HandleMouseMoveToolTipContext : IXEP_HandleMouseMoveToolTipContext
    {
        /// <summary>
        /// creates new instance of <see cref="OBVOLOR_HandleMouseMoveToolTipContext"/>
        /// </summary>
        public OBVOLOR_HandleMouseMoveToolTipContext()
        {
        }

        /// <summary>
        /// <see cref="Point"/>
        /// </summary>
        public Point ActPoint { get; set; }
        /// <summary>
        /// <see cref="IXEP_VisualHitTestInfo"/>
        /// </summary>
        public IXEP_VisualHitTestInfo HitTest { get; set; }
        /// <summary>
        /// <see cref="IXEP_MousePos2RealPosCalculator"/>
        /// </summary>
        public IXEP_MousePos2RealPosCalculator RealPosCalculator { get; set; }

        /// <summary>
        /// Clear context
        /// </summary>
        public void Clear()
        {
            // The context is reset to its empty state; the point becomes the origin rather than a
            // nullable value.
            ActPoint = new Point(0.0, 0.0);
            HitTest = null;
            RealPosCalculator = null;
        }
    }
}
