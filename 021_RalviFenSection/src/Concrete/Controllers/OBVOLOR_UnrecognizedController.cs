/*
 * Implements IXEP_UnrecognizedController, which the controller manager uses for unrecognized
 * sections with free layout either on or off. Its constructor fills m_helpers with fifteen
 * injected helpers under string keys, and all drawing behaviour comes from OBVOLOR_BaseController.
 * It has no helpers for drawing bar layers, stirrups or the cover, or for their text, so
 * Prepare4Setting skips the settings for those keys when it runs on this controller.
 */
using RalviFen.Section.Abstract.Controllers;
using RalviFen.Section.Abstract.DrawingHelper.Axis;
using RalviFen.Section.Abstract.DrawingHelper.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.FreeBars;
using RalviFen.Section.Abstract.DrawingHelper.FreeStirrups;
using RalviFen.Section.Abstract.DrawingHelper.GridLines;
using RalviFen.Section.Abstract.DrawingHelper.General;
using RalviFen.Section.Abstract.DrawingHelper.Selection;

namespace RalviFen.Section.Concrete.Controllers
{
    /// <summary>
    /// Class implements <see cref="IXEP_UnrecognizedController"/>
    /// </summary>
    internal class OBVOLOR_UnrecognizedController : OBVOLOR_BaseController, IXEP_UnrecognizedController
    {
        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="conDH">OBVOLOR_DrwImplDrawHelpConcreteShape</param>
        /// <param name="shapePointsDH">OBVOLOR_DrwImplDrawHelpConcreteShapePoints</param>
        /// <param name="horAxisDH">OBVOLOR_DrwImplDrawHelpHorizontalAxisShape</param>
        /// <param name="verAxisDH">OBVOLOR_DrwImplDrawHelpVerticalAxisShape</param>
        /// <param name="horAxisTextDH">OBVOLOR_DrwImplDrawHelpHorizontalAxisText</param>
        /// <param name="verAxisTextDH">OBVOLOR_DrwImplDrawHelpVerticalAxisText</param>
        /// <param name="stirrupsDH">OBVOLOR_DrwImplDrawHelpFreeStirrups</param>
        /// <param name="freeBarHelp">OBVOLOR_DrwImplDrawHelp_FreeBars</param>
        /// <param name="pointSelDH">OBVOLOR_DrwImplDrawHelp_PointSelections</param>
        /// <param name="stirrupSelectionDH">OBVOLOR_DrwImplDrawHelpFreeStirrupSelection</param>
        /// <param name="barsInLayerSelectionDH">OBVOLOR_DrwImplDrawHelpBarsInLayersSelection</param>
        /// <param name="layoutStirrupDH">OBVOLOR_DrwImplDrawHelpLayoutStirrupSelection</param>
        /// <param name="offSetDH">OBVOLOR_DrwImplDrawHelpOffsetShape</param>
        /// <param name="gridLinesDH">OBVOLOR_DrwImplDrawHelpGridLinesShape</param>
        /// <param name="gridLinesTextDH">OBVOLOR_DrwImplDrawHelpGridLinesText</param>
        public OBVOLOR_UnrecognizedController(
            IXEP_ConcreteShapeDrawHelp conDH,
            IXEP_ConcreteShapePointsDrawHelp shapePointsDH,
            IXEP_HorizontalAxisShapeDrawHelp horAxisDH,
            IXEP_VerticalAxisShapeDrawHelp verAxisDH,
            IXEP_HorizontalAxisTextDrawHelp horAxisTextDH,
            IXEP_VerticalAxisTextDrawHelp verAxisTextDH,
            IXEP_FreeStirrupsDrawHelp stirrupsDH,
            IXEP_FreeBarsDrawHelp freeBarHelp,
            IXEP_PointSelectionDrawHelp pointSelDH,
            IXEP_FreeStirrupSelectionDrawHelp stirrupSelectionDH,
            IXEP_BarsInLayerSelectionDrawHelp barsInLayerSelectionDH,
            IXEP_LayoutStirrupSelectionDrawHelp layoutStirrupDH,
            IXEP_OffsetShapeDrawHelp offSetDH,
            IXEP_GridLinesShapeDrawHelp gridLinesDH,
            IXEP_GridLinesTextDrawHelp gridLinesTextDH)
        {
            // The keys match those in the rectangle controller, so a settings entry for the shape,
            // the axes, the grid lines or a selection switches the same kind of helper in both
            // controllers.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShape"] = conDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShapePoints"] = shapePointsDH;
            // The parameter named stirrupsDH is typed as a free-stirrups helper and is stored
            // under the free-stirrups key, next to the free bars.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeStirrups"] = stirrupsDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeBars"] = freeBarHelp;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawHorizontalAxis"] = horAxisDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawVerticalAxis"] = verAxisDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawHorizontalAxisText"] = horAxisTextDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawVerticalAxisText"] = verAxisTextDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawShapeOffset"] = offSetDH;
            // Selection helpers for bar layers and layout stirrups are kept even though the
            // matching drawing helpers are not; each is switched by its own key.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawPointSelection"] = pointSelDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeStirrupSelection"] = stirrupSelectionDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayersSelection"] = barsInLayerSelectionDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawLayoutStirrupSelection"] = layoutStirrupDH;
            m_helpers["OBVOLOR_DrawFramework_entity4DrawGridLines"] = gridLinesDH;
            // Because the manager maps this one instance under both free-layout flags, switching
            // the flag while the section stays unrecognized unregisters and then re-registers the
            // same helpers.
            m_helpers["OBVOLOR_DrawFramework_entity4DrawGridLinesText"] = gridLinesTextDH;
        }
    }
}
