using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.Axis
{
    /// <summary>
    /// Registers and draws the horizontal axis shape on the canvas.
    /// </summary>
    public interface IXEP_HorizontalAxisShapeDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the horizontal axis text on the canvas.
    /// </summary>
    public interface IXEP_HorizontalAxisTextDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the vertical axis shape on the canvas.
    /// </summary>
    public interface IXEP_VerticalAxisShapeDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the vertical axis text on the canvas.
    /// </summary>
    public interface IXEP_VerticalAxisTextDrawHelp : IXEP_DrawingHelper
    {
    }
}
