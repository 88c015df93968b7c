using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.Selection
{
    /// <summary>
    /// Registers and draws the point selection on the canvas.
    /// </summary>
    public interface IXEP_PointSelectionDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the free stirrup selection on the canvas.
    /// </summary>
    public interface IXEP_FreeStirrupSelectionDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the bars in layer selection on the canvas.
    /// </summary>
    public interface IXEP_BarsInLayerSelectionDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the layout stirrup selection on the canvas.
    /// </summary>
    public interface IXEP_LayoutStirrupSelectionDrawHelp : IXEP_DrawingHelper
    {
    }
}
