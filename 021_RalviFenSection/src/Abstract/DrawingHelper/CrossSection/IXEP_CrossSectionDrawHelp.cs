using RalviFen.Section.Abstract.DrawingHelper.General;

namespace RalviFen.Section.Abstract.DrawingHelper.CrossSection
{
    /// <summary>
    /// Registers and draws the concrete shape on the canvas.
    /// </summary>
    public interface IXEP_ConcreteShapeDrawHelp : IXEP_DrawingHelper
    {
    }

    /// <summary>
    /// Registers and draws the concrete shape points on the canvas.
    /// </summary>
    public interface IXEP_ConcreteShapePointsDrawHelp : IXEP_DrawingHelper
    {
    }
}
