using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.GridLines
{
    /// <summary>
    /// Registers and draws the grid lines shape on the canvas.
    /// </summary>
    public interface IXEP_GridLinesShapeDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the grid lines text on the canvas.
    /// </summary>
    public interface IXEP_GridLinesTextDrawHelp : IXEP_DrawingHelper
    {
    }
}
