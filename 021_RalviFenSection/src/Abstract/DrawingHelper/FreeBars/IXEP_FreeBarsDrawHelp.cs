using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.FreeBars
{
    /// <summary>
    /// Registers and draws the free bars on the canvas.
    /// </summary>
    public interface IXEP_FreeBarsDrawHelp : IXEP_DrawingHelper
    {
    }
}
