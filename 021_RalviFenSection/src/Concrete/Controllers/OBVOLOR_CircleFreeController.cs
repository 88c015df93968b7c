using RalviFen.Section.Abstract.Controllers;
using RalviFen.Section.Abstract.DrawingHelper.Axis;
using RalviFen.Section.Abstract.DrawingHelper.BarsInLayer;
using RalviFen.Section.Abstract.DrawingHelper.Cover;
using RalviFen.Section.Abstract.DrawingHelper.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.FreeBars;
using RalviFen.Section.Abstract.DrawingHelper.FreeStirrups;
using RalviFen.Section.Abstract.DrawingHelper.General;
using RalviFen.Section.Abstract.DrawingHelper.GridLines;
using RalviFen.Section.Abstract.DrawingHelper.Selection;
using RalviFen.Section.Abstract.DrawingHelper.Stirrups;
namespace RalviFen.Section.Concrete.Controllers
{
  /// <summary>
  /// Class providing drawing of Circle with free bars 
  /// </summary>
  class OBVOLOR_CircleFreeController : XEP_CircularRecognizedController, IXEP_CircleFreeController
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="offSetDH">IXEP_OffsetShapeDrawHelp object</param>
    /// <param name="shapePointsDH">IXEP_ConcreteShapePointsDrawHelp object</param>
    /// <param name="barsInLayerDH">IXEP_BarsInLayersDrawHelp object</param>
    /// <param name="barsInLayerTextDH">IXEP_BarsInLayersCircleTextDrawHelp object</param>
    /// <param name="horAxisDH">IXEP_HorizontalAxisShapeDrawHelp object</param>
    /// <param name="verAxisDH">IXEP_VerticalAxisShapeDrawHelp object</param>
    /// <param name="horAxisTextDH">IXEP_HorizontalAxisTextDrawHelp object</param>
    /// <param name="verAxisTextDH">IXEP_VerticalAxisTextDrawHelp object</param>
    /// <param name="stirrupsDH">IXEP_StirrupsDrawHelp object</param>
    /// <param name="stirrupsTextDH">IXEP_StirrupsCircleTextDrawHelp object</param>
    /// <param name="coverDH">IXEP_CoverShapeCircleDrawHelp object</param>
    /// <param name="coverTextDH">IXEP_CoverTextCircleDrawHelp object</param>
    /// <param name="pointSelDH">IXEP_PointSelectionDrawHelp object</param>
    /// <param name="stirrupSelectionDH">IXEP_FreeStirrupSelectionDrawHelp object</param>
    /// <param name="barsInLayerSelectionDH">IXEP_BarsInLayerSelectionDrawHelp object</param>
    /// <param name="layoutStirrupDH">IXEP_LayoutStirrupSelectionDrawHelp object</param>
    /// <param name="conDH">IXEP_ConcreteShapeDrawHelp object</param>
    /// <param name="horGridLinesDH">IXEP_GridLinesShapeDrawHelp object</param>
    /// <param name="horGridLinesTextDH">IXEP_GridLinesTextDrawHelp object</param>
    /// <param name="freeBarHelp">IXEP_FreeBarsDrawHelp object</param>
    /// <param name="freeStirrupsDH">IXEP_FreeStirrupsDrawHelp object</param>
    public OBVOLOR_CircleFreeController(IXEP_OffsetShapeDrawHelp offSetDH, IXEP_ConcreteShapePointsDrawHelp shapePointsDH,
      IXEP_BarsInLayersDrawHelp barsInLayerDH, IXEP_BarsInLayersCircleTextDrawHelp barsInLayerTextDH,
      IXEP_HorizontalAxisShapeDrawHelp horAxisDH, IXEP_VerticalAxisShapeDrawHelp verAxisDH,
      IXEP_HorizontalAxisTextDrawHelp horAxisTextDH, IXEP_VerticalAxisTextDrawHelp verAxisTextDH, IXEP_StirrupsDrawHelp stirrupsDH,
      IXEP_StirrupsCircleTextDrawHelp stirrupsTextDH, IXEP_CoverShapeCircleDrawHelp coverDH, IXEP_CoverTextCircleDrawHelp coverTextDH,
      IXEP_PointSelectionDrawHelp pointSelDH, IXEP_FreeStirrupSelectionDrawHelp stirrupSelectionDH,
      IXEP_BarsInLayerSelectionDrawHelp barsInLayerSelectionDH, IXEP_LayoutStirrupSelectionDrawHelp layoutStirrupDH,
      IXEP_ConcreteShapeDrawHelp conDH, IXEP_GridLinesShapeDrawHelp horGridLinesDH, IXEP_GridLinesTextDrawHelp horGridLinesTextDH,
      IXEP_FreeBarsDrawHelp freeBarHelp, IXEP_FreeStirrupsDrawHelp freeStirrupsDH): 
      base(offSetDH, shapePointsDH, barsInLayerDH, barsInLayerTextDH, horAxisDH, verAxisDH, horAxisTextDH,
      verAxisTextDH, stirrupsDH, stirrupsTextDH, coverDH, coverTextDH, pointSelDH, stirrupSelectionDH,
      barsInLayerSelectionDH, layoutStirrupDH, conDH, horGridLinesDH, horGridLinesTextDH, freeBarHelp, freeStirrupsDH)
    {
      // These entries are removed after the base constructor has run with the cover helpers it was
      // given. From then on, this controller drives the circular cover shape and cover text
      // through m_helpers no longer. The injected cover helpers are still required to construct
      // the controller.
      this.m_helpers.Remove("OBVOLOR_DrawFramework_entity4DrawCoverCircle");
      // The removal uses the same key as the cover text visual name, so this key and the
      // registered visual name must be kept in step.
      this.m_helpers.Remove("OBVOLOR_DrawFramework_entity4DrawCoverCircleText");
    }
  }
}
