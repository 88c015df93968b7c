namespace BeldaNia.Entity4Draw.Concrete.General
{
  #region using_directives
  using System.Windows.Media;

  using BeldaNia.Entity4Draw.Abstract.General;
  using BeldaNia.Entity4Draw.Infrastructure;
  #endregion//using_directives

  /// <summary>Help class for brushes.</summary>
  internal class OBVOLOR_DrawBrushHelp : IXEP_DrawBrushHelp
  {
    #region Fields

    /// <summary>Brush for drawing Not Selected. If not set default value is used.</summary>
    private Brush m_notSelected;

    /// <summary>Brush for drawing Selected. If not set default value is used.</summary>
    private Brush m_selected;

    /// <summary>Brush for drawing Detailing. If not set default value is used.</summary>
    private Brush m_detailing;
    #endregion//Fields

    #region Properties

    /// <summary>Gets or sets the brush for drawing Not Selected. It is set to default value if not set.</summary>
    public Brush NotSelected
    {
      get
      {
        // Lazy default: a getter never returns null, even after null is set; it then builds a new
        // default brush.
        if (m_notSelected is null)
        {
          m_notSelected = new SolidColorBrush(OBVOLOR_ColorsDefinition.NotSelectedBrushColor());
        }
        return m_notSelected;
      }
      set
      {
        // Setting null is allowed and brings back the default brush on the next read.
        m_notSelected = value;
      }
    }
    /// <summary>Gets or sets the brush for drawing Selected. It is set to default value if not set.</summary>
    public Brush Selected
    {
      get
      {
        if (m_selected is null)
        {
          // Default selected brush, created on first read and then reused.
          m_selected = new SolidColorBrush(OBVOLOR_ColorsDefinition.SelectedBrushColor());
        }
        return m_selected;
      }
      set
      {
        m_selected = value;
      }
    }

    /// <summary>Gets or sets the brush for drawing Detailing. It is set to default value if not set.</summary>
    public Brush Detailing
    {
      get
      {
        if (m_detailing is null)
        {
          // Default detailing brush, created on first read and then reused.
          m_detailing = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingBrushColor());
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
