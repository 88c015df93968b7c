namespace RalviFen.Section.Abstract.DrawingHelper.General
{
    /// <summary>
    /// Registers and draws the offset shape on the canvas.
    /// </summary>
    public interface IXEP_OffsetShapeDrawHelp : IXEP_DrawingHelper
    {
    }
}
