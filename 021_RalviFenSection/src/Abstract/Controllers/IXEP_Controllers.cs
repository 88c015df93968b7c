namespace RalviFen.Section.Abstract.Controllers
{
    /// <summary>
    /// Draws a section whose shape is not recognized: its polygons, points and bars.
    /// </summary>
    public interface IXEP_UnrecognizedController : IXEP_DrawingContoller
    {
    }

    /// <summary>
    /// Draws a recognized rectangular section with its layout.
    /// </summary>
    public interface IXEP_RectangleRecognizedController : IXEP_DrawingContoller
    {
    }

    /// <summary>
    /// Draws a rectangular section with a free layout.
    /// </summary>
    public interface IXEP_RectangleFreeController : IXEP_DrawingContoller
    {
    }

    /// <summary>
    /// Draws a recognized circular section with its layout.
    /// </summary>
    public interface IXEP_CircularRecognizedController : IXEP_DrawingContoller
    {
    }

    /// <summary>
    /// Draws a circular section with a free layout.
    /// </summary>
    public interface IXEP_CircleFreeController : IXEP_DrawingContoller
    {
    }

    /// <summary>
    /// Draws a recognized T section with its layout.
    /// </summary>
    public interface IXEP_TRecognizedController : IXEP_DrawingContoller
    {
    }

    /// <summary>
    /// Draws a recognized L section with its layout.
    /// </summary>
    public interface IXEP_LRecognizedController : IXEP_DrawingContoller
    {
    }
}
