namespace BeldaNia.Entity4Draw.Concrete.General
{
  #region using_directives
  using BeldaNia.Entity4Draw.Abstract.General;
  #endregion//using_directives

  /// <summary>Help class containing pen and brush.</summary>
  internal class OBVOLOR_DrawColorHelp : IXEP_DrawColorHelp
  {
    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_DrawColorHelp" /> class.</summary>
    /// <param name="penHelp">Helper for pen customization.</param>
    /// <param name="brushHelp">Helper for brush customization.</param>
    public OBVOLOR_DrawColorHelp(IXEP_DrawPenHelp penHelp, IXEP_DrawBrushHelp brushHelp)
    {
      // References are stored, not copied, so entities sharing this help object see each other's
      // pen and brush changes.
      PenHelp = penHelp;
      BrushHelp = brushHelp;
    }
    /// <summary>Gets or sets the help class for pens.</summary>
    public IXEP_DrawPenHelp PenHelp { get; set; }

    /// <summary>Gets or sets the help class for brushes.</summary>
    public IXEP_DrawBrushHelp BrushHelp { get; set; }
  }
}
