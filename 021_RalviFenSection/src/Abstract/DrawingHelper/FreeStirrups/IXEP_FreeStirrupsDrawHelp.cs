using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.FreeStirrups
{
    /// <summary>
    /// Registers and draws the free stirrups on the canvas.
    /// </summary>
    public interface IXEP_FreeStirrupsDrawHelp : IXEP_DrawingHelper
    {
    }
}
