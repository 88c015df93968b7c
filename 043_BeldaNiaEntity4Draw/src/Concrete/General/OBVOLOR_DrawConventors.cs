namespace BeldaNia.Entity4Draw.Concrete.General
{
  #region using_directives
  using System.Windows.Data;

  using XEP_SectionCheckCommonLibrary.Conventors;
  using XEP_DrawFramework.Shared.Conventors;
  using PrideLor.Converters;
  using BeldaNia.Entity4Draw.Abstract.General;
  #endregion//using_directives

  /// <summary>Value conventors for binding.</summary>
  internal class OBVOLOR_DrawConventors : IXEP_DrawConventors
  {
    #region Constructor

    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_DrawConventors"/> class.</summary>
    /// <param name="barDiamCon">Conventor for bar diameter.</param>
    /// <param name="cssLenght">Conventor for cross-section lenght.</param>
    /// <param name="area">Conventor for area.</param>
    /// <param name="barPosition">Conventor for bar position.</param>
    /// <param name="conventorLayerPos">Conventor for layer possition.</param>
    /// <param name="shapePointConventor">Conventor for section point.</param>
    /// <param name="quotationRemovingConvertor">Conventor for removing quotation in file name which xps has in its names.</param>
    public OBVOLOR_DrawConventors(XEP_CrossSectionBarsDimensionsConventor barDiamCon, XEP_CrossSectionLenghtConventor cssLenght,
                              XEP_CrossSectionBarsAreaConventor area, XEP_BarPositionConventor barPosition,
                              XEP_LayerPositionConventor conventorLayerPos, XEP_ShapePointConventor shapePointConventor,
                              OBVOLOR_QuotationRemovingConverter quotationRemovingConvertor)
    {
      // Each converter is stored only through the IValueConverter interface, so callers use it
      // only through Convert and ConvertBack.
      QuotationRemovingConvertor = quotationRemovingConvertor;
      // No null checks: any missing converter stays null until a binding uses it.
      BarDiamConventor = barDiamCon;
      CssLenghtConventor = cssLenght;
      AreaConventor = area;
      BarPositionConventor = barPosition;
      ShapePointConventor = shapePointConventor;
      // The layer-position converter is the fifth constructor argument but is assigned last; the
      // assignment order has no effect.
      LayerPositionConventor = conventorLayerPos;
    }
    #endregion//Constructor

    #region Properties

    /// <summary>Gets the conventor for layer position.</summary>
    public IValueConverter LayerPositionConventor { get; private set; }

    /// <summary>Gets the conventor for bars possition.</summary>
    public IValueConverter BarPositionConventor { get; private set; }

    /// <summary>Gets the converter for bar diameter.</summary>
    public IValueConverter BarDiamConventor { get; private set; }

    /// <summary>Gets the converter for cross-section lenght.</summary>
    public IValueConverter CssLenghtConventor { get; private set; }

    /// <summary>Gets the converter for cross-section area.</summary>
    public IValueConverter AreaConventor { get; private set; }

    /// <summary>Gets the converter for section point.</summary>
    public IValueConverter ShapePointConventor { get; private set; }

    /// <summary>Gets the converter for quotation in cross-section name.</summary>
    public IValueConverter QuotationRemovingConvertor { get; private set; }
    #endregion//Properties
  }
}
