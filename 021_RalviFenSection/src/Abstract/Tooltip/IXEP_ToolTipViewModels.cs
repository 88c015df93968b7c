namespace RalviFen.Section.Abstract.Tooltip
{
    /// <summary>
    /// Tooltip of the free bar under the mouse.
    /// </summary>
    public interface IXEP_FreeBarToolTipViewModel : IXEP_ToolTipViewModel
    {
    }

    /// <summary>
    /// Tooltip of the shape point under the mouse.
    /// </summary>
    public interface IXEP_ShapePointToolTipViewModel : IXEP_ToolTipViewModel
    {
    }

    /// <summary>
    /// Position of the mouse in section coordinates.
    /// </summary>
    public interface IXEP_MousePositionOnCrossSectionViewModel : IXEP_ToolTipViewModel
    {
    }
}
