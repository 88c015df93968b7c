using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.Stirrups
{
    /// <summary>
    /// Registers and draws the stirrups on the canvas.
    /// </summary>
    public interface IXEP_StirrupsDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the stirrups text on the canvas.
    /// </summary>
    public interface IXEP_StirrupsTextDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the stirrups circle text on the canvas.
    /// </summary>
    public interface IXEP_StirrupsCircleTextDrawHelp : IXEP_DrawingHelper
    {
    }
}
