using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.BarsInLayer
{
    /// <summary>
    /// Registers and draws the bars in layers on the canvas.
    /// </summary>
    public interface IXEP_BarsInLayersDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the bars in layers text on the canvas.
    /// </summary>
    public interface IXEP_BarsInLayersTextDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the bars in layers circle text on the canvas.
    /// </summary>
    public interface IXEP_BarsInLayersCircleTextDrawHelp : IXEP_DrawingHelper
    {
    }
}
