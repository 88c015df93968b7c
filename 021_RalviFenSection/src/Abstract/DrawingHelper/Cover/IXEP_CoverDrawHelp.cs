using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.Cover
{
    /// <summary>
    /// Registers and draws the cover shape rectangle on the canvas.
    /// </summary>
    public interface IXEP_CoverShapeRectangleDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the cover text rectangle on the canvas.
    /// </summary>
    public interface IXEP_CoverTextRectangleDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the cover shape circle on the canvas.
    /// </summary>
    public interface IXEP_CoverShapeCircleDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the cover text circle on the canvas.
    /// </summary>
    public interface IXEP_CoverTextCircleDrawHelp : IXEP_DrawingHelper
    {
    }
}
