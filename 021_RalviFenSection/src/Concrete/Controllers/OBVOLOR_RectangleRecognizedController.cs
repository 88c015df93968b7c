/*
 * Implements IXEP_RectangleRecognizedController, the interface the controller manager maps to
 * rectangle sections with free layout off; its constructor stores twenty-one injected helpers in
 * m_helpers under string keys, and all drawing behaviour comes from OBVOLOR_BaseController. These
 * keys are what Prepare4Setting matches against the helper keys in the settings, so a helper is
 * switched on or off only when its key equals the one used in the settings. Compared with the
 * unrecognized controller, it adds helpers for bars in layers, stirrups and the rectangular cover,
 * each paired with a text helper.
 */
using RalviFen.Section.Abstract.Controllers;
using RalviFen.Section.Abstract.DrawingHelper.Axis;
using RalviFen.Section.Abstract.DrawingHelper.BarsInLayer;
using RalviFen.Section.Abstract.DrawingHelper.Cover;
using RalviFen.Section.Abstract.DrawingHelper.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.FreeBars;
using RalviFen.Section.Abstract.DrawingHelper.FreeStirrups;
using RalviFen.Section.Abstract.DrawingHelper.GridLines;
using RalviFen.Section.Abstract.DrawingHelper.General;
using RalviFen.Section.Abstract.DrawingHelper.Selection;
using RalviFen.Section.Abstract.DrawingHelper.Stirrups;

namespace RalviFen.Section.Concrete.Controllers
{
    /// <summary>
    /// Class implements <see cref="IXEP_RectangleRecognizedController"/>
    /// </summary>
    internal class OBVOLOR_RectangleRecognizedController : OBVOLOR_BaseController, IXEP_RectangleRecognizedController
    {
        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="conDH">OBVOLOR_DrwImplDrawHelpConcreteShape</param>
        /// <param name="shapePointsDH">OBVOLOR_DrwImplDrawHelpConcreteShapePoints</param>
        /// <param name="barsInLayerDH">OBVOLOR_DrwImplDrawHelpBarsInLayers</param>
        /// <param name="barLayersTextDH">OBVOLOR_DrwImplDrawHelpBarsInLayersText</param>
        /// <param name="stirrupsDH">OBVOLOR_DrwImplDrawHelpStirrups</param>
        /// <param name="stirrupsTextDH">OBVOLOR_DrwImplDrawHelpStirrupsText</param>
        /// <param name="coverDH">OBVOLOR_DrwImplDrawHelpCoverShapeRectangle</param>
        /// <param name="coverTextDH">OBVOLOR_DrwImplDrawHelpCoverTextRectangle</param>
        /// <param name="horAxisDH">OBVOLOR_DrwImplDrawHelpHorizontalAxisShape</param>
        /// <param name="verAxisDH">OBVOLOR_DrwImplDrawHelpVerticalAxisShape</param>
        /// <param name="horAxisTextDH">OBVOLOR_DrwImplDrawHelpHorizontalAxisText</param>
        /// <param name="verAxisTextDH">OBVOLOR_DrwImplDrawHelpVerticalAxisText</param>
        /// <param name="pointSelDH">OBVOLOR_DrwImplDrawHelp_PointSelections</param>
        /// <param name="stirrupSelectionDH">OBVOLOR_DrwImplDrawHelpFreeStirrupSelection</param>
        /// <param name="barsInLayerSelectionDH">OBVOLOR_DrwImplDrawHelpBarsInLayersSelection</param>
        /// <param name="layoutStirrupDH">OBVOLOR_DrwImplDrawHelpLayoutStirrupSelection</param>
        /// <param name="offSetDH">OBVOLOR_DrwImplDrawHelpOffsetShape</param>
        /// <param name="horGridLinesDH">OBVOLOR_DrwImplDrawHelpGridLinesShape</param>
        /// <param name="horGridLinesTextDH">OBVOLOR_DrwImplDrawHelpGridLinesText</param>
        /// <param name="freeBarHelp">OBVOLOR_DrwImplDrawHelp_FreeBars</param>
        /// <param name="freeStirrupsDH">OBVOLOR_DrwImplDrawHelpFreeStirrups</param>
        public OBVOLOR_RectangleRecognizedController(
            IXEP_ConcreteShapeDrawHelp conDH,
            IXEP_ConcreteShapePointsDrawHelp shapePointsDH,
            IXEP_BarsInLayersDrawHelp barsInLayerDH,
            IXEP_BarsInLayersTextDrawHelp barLayersTextDH,
            IXEP_StirrupsDrawHelp stirrupsDH,
            IXEP_StirrupsTextDrawHelp stirrupsTextDH,
            IXEP_CoverShapeRectangleDrawHelp coverDH,
            IXEP_CoverTextRectangleDrawHelp coverTextDH,
            IXEP_HorizontalAxisShapeDrawHelp horAxisDH,
            IXEP_VerticalAxisShapeDrawHelp verAxisDH,
            IXEP_HorizontalAxisTextDrawHelp horAxisTextDH,
            IXEP_VerticalAxisTextDrawHelp verAxisTextDH,
            IXEP_PointSelectionDrawHelp pointSelDH,
            IXEP_FreeStirrupSelectionDrawHelp stirrupSelectionDH,
            IXEP_BarsInLayerSelectionDrawHelp barsInLayerSelectionDH,
            IXEP_LayoutStirrupSelectionDrawHelp layoutStirrupDH,
            IXEP_OffsetShapeDrawHelp offSetDH,
            IXEP_GridLinesShapeDrawHelp horGridLinesDH,
            IXEP_GridLinesTextDrawHelp horGridLinesTextDH,
            IXEP_FreeBarsDrawHelp freeBarHelp,
            IXEP_FreeStirrupsDrawHelp freeStirrupsDH)
            
        {
            // Shape and shape-point helpers use the same keys as the unrecognized controller, so
            // one settings entry switches the helper in both.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShape"] = conDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShapePoints"] = shapePointsDH;
            // Bar-layer and stirrup helpers are each paired with a text helper under a key ending
            // in Text, and because the two halves of a pair have separate keys they are switched
            // separately.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayers"] = barsInLayerDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayersText"] = barLayersTextDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawStirrups"] = stirrupsDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawStirrupsText"] = stirrupsTextDH;
            // The cover helpers use rectangle-specific keys that the unrecognized controller does
            // not store, so Prepare4Setting skips those settings entries there.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCoverRectangle"] = coverDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCoverRectangleText"] = coverTextDH;
            // The axis lines and their labels use four separate keys.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawHorizontalAxis"] = horAxisDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawVerticalAxis"] = verAxisDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawHorizontalAxisText"] = horAxisTextDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawVerticalAxisText"] = verAxisTextDH;
            // The offset helper is inserted before the selection helpers rather than in the order
            // of the constructor parameters; the key, not the position, decides which setting it
            // follows.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawShapeOffset"] = offSetDH;
            // Four selection helpers follow; while they are off, RenderAll skips their
            // recalculation and RegistrDrawingObjects skips their registration, but
            // UnregistrDrawingObject still reaches them.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawPointSelection"] = pointSelDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeStirrupSelection"] = stirrupSelectionDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayersSelection"] = barsInLayerSelectionDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawLayoutStirrupSelection"] = layoutStirrupDH;
            // The grid lines and their text share keys with the unrecognized controller.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawGridLines"] = horGridLinesDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawGridLinesText"] = horGridLinesTextDH;
            // Free bar and free stirrup helpers are stored here as well, so they take part in this
            // controller's registration even though the manager maps it to free layout off.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeBars"] = freeBarHelp;
            // Assigning through the indexer replaces the entry on a repeated key instead of
            // throwing, so a duplicated key would silently drop a helper; all twenty-one keys here
            // are distinct.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeStirrups"] = freeStirrupsDH;
        }
    }
}
