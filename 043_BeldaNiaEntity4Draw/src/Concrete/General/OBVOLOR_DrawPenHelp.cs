namespace BeldaNia.Entity4Draw.Concrete.General
{
  #region using_directives
  using System.Windows.Media;

  using BeldaNia.Entity4Draw.Abstract.General;
  using BeldaNia.Entity4Draw.Infrastructure;
  #endregion//using_directives

  /// <summary>Help class for Pens.</summary>
  internal class OBVOLOR_DrawPenHelp : IXEP_DrawPenHelp
  {
    #region Fields

    /// <summary>Pen for drawing Not Selected. If not set default value is used.</summary>
    private Pen m_notSelected;

    /// <summary>Pen for drawing Selected. If not set default value is used.</summary>
    private Pen m_selected;

    /// <summary>Pen for drawing Detailing. If not set default value is used.</summary>
    private Pen m_detailing;
    #endregion//Fields

    #region Properties

    /// <summary>Gets or sets the pen for drawing Not Selected. It is set to default value if not set.</summary>
    public Pen NotSelected
    {
      get
      {
        // A getter never returns null; after null is set, a new default pen of thickness 3 is
        // built.
        if (m_notSelected is null)
        {
          // The default pen is created and cached on first read; changes made to it through the
          // getter persist.
          m_notSelected = new Pen();
          m_notSelected.Brush = new SolidColorBrush(OBVOLOR_ColorsDefinition.NotSelectedPenColor());
          m_notSelected.Thickness = 3d;
        }
        return m_notSelected;
      }
      set
      {
        m_notSelected = value;
      }
    }

    /// <summary>Gets or sets the pen for drawing Selected. It is set to default value if not set.</summary>
    public Pen Selected
    {
      get
      {
        if (m_selected is null)
        {
          // Default selected pen, thickness 3, created once and then reused.
          m_selected = new Pen();
          m_selected.Brush = new SolidColorBrush(OBVOLOR_ColorsDefinition.SelectedPenColor());
          m_selected.Thickness = 3d;
        }
        return m_selected;
      }
      set
      {
        m_selected = value;
      }
    }

    /// <summary>Gets or sets the pen for drawing Detailing. It is set to default value if not set.</summary>
    public Pen Detailing
    {
      get
      {
        if (m_detailing is null)
        {
          // Default detailing pen, thickness 3, created once and then reused.
          m_detailing = new Pen();
          m_detailing.Brush = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingPenColor());
          m_detailing.Thickness = 3d;
        }
        return m_detailing;
      }
      set
      {
        m_detailing = value;
      }
    }
    #endregion//Properties
  }
}
