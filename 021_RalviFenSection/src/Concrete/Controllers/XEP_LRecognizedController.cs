using RalviFen.Section.Abstract.Controllers;
using RalviFen.Section.Abstract.DrawingHelper.BarsInLayer;
using RalviFen.Section.Abstract.DrawingHelper.Cover;
using RalviFen.Section.Abstract.DrawingHelper.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.Axis;
using RalviFen.Section.Abstract.DrawingHelper.Selection;
using RalviFen.Section.Abstract.DrawingHelper.Stirrups;
using RalviFen.Section.Abstract.DrawingHelper.General;
using RalviFen.Section.Abstract.DrawingHelper.GridLines;
using RalviFen.Section.Abstract.DrawingHelper.FreeBars;
using RalviFen.Section.Abstract.DrawingHelper.FreeStirrups;

namespace RalviFen.Section.Concrete.Controllers
{
    /// <summary> L 混凝土截面Controller类 </summary>
    internal class XEP_LRecognizedController: OBVOLOR_BaseController ,IXEP_LRecognizedController
    {

        /// <summary> 构造拼装截面Controller </summary>
        /// <param name="conDH">拼装截面外形绘图帮助器</param>
        /// <param name="shapePointsDH">拼装截面外形点绘图帮助器</param>
        /// <param name="barsInLayerDH">拼装截面钢筋层绘图帮助器</param>
        /// <param name="barLayersTextDH">拼装截面钢筋层绘图① 绘图帮助器</param>
        /// <param name="stirrupsDH">拼装截面箍筋绘图帮助器</param>
        /// <param name="stirrupsTextDH">拼装截面箍筋绘图① 绘图帮助器</param>
        /// <param name="coverDH">拼装截面保护层绘图帮助器</param>
        /// <param name="coverTextDH">拼装截面保护层绘图① 绘图帮助器</param>
        /// <param name="horAxisDH">拼装截面水平轴绘图帮助器</param>
        /// <param name="verAxisDH">拼装截面垂直轴绘图帮助器</param>
        /// <param name="horAxisTextDH">拼装截面水平轴绘图帮助器①</param>
        /// <param name="verAxisTextDH">拼装截面垂直轴绘图帮助器①</param>
        /// <param name="pointSelDH">拼装截面点的选择绘图帮助器</param>
        /// <param name="stirrupSelectionDH">拼装截面自由箍筋的选择绘图帮助器</param>
        /// <param name="barsInLayerSelectionDH">拼装截面钢筋层的选择绘图帮助器</param>
        /// <param name="layoutStirrupDH">拼装截面箍筋的选择绘图帮助器</param>
        /// <param name="offSetDH">截面偏移量帮助器</param>
        /// <param name="horGridLinesDH">轴线网格线绘图帮助器①</param>
        /// <param name="horGridLinesTextDH">轴线网格线绘图帮助器②</param>
        /// <param name="freeBarHelp">自由钢筋图形绘图帮助器①</param>
        /// <param name="freeStirrupsDH">自由箍筋绘图帮助器①</param>
        public XEP_LRecognizedController(IXEP_ConcreteShapeDrawHelp conDH,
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


            //组装识别截面绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShape"] = conDH;

            //组装识别截面外形点绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShapePoints"] = shapePointsDH;

            //组装识别截面钢筋层绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayers"] = barsInLayerDH;

            //组装识别截面钢筋层绘图① 帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayersText"] = barLayersTextDH;

            //组装识别截面箍筋绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawStirrups"] = stirrupsDH;

            //组装识别截面箍筋绘图① 帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawStirrupsText"] = stirrupsTextDH;

            //组装识别截面保护层绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCoverRectangle"] = coverDH;

            //组装识别截面保护层绘图① 帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCoverRectangleText"] = coverTextDH;

            //截面水平轴绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawHorizontalAxis"] = horAxisDH;

            //截面垂直轴绘制帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawVerticalAxis"] = verAxisDH;

            //截面水平轴绘制帮助器 ①
            m_helpers["OBVOLOR_DrawFramework_entity4DrawHorizontalAxisText"] = horAxisTextDH;

            //截面垂直轴绘制帮助器 ①
            m_helpers["OBVOLOR_DrawFramework_entity4DrawVerticalAxisText"] = verAxisTextDH;

            //截面偏移量绘制帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawShapeOffset"] = offSetDH;

            //截面点的选择绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawPointSelection"] = pointSelDH;

            //截面自由箍筋的选择绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeStirrupSelection"] = stirrupSelectionDH;

            //截面钢筋层的选择绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayersSelection"] = barsInLayerSelectionDH;

            //截面箍筋的选择绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawLayoutStirrupSelection"] = layoutStirrupDH;

            //轴线网格线绘图帮助器 ①
            m_helpers["OBVOLOR_DrawFramework_entity4DrawGridLines"] = horGridLinesDH;

            //轴线网格线绘图帮助器 ①
            m_helpers["OBVOLOR_DrawFramework_entity4DrawGridLinesText"] = horGridLinesTextDH;



            //自由钢筋绘图帮助器 
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeBars"] = freeBarHelp;

            //自由箍筋绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawFreeStirrups"] = freeStirrupsDH;


        }
    }
}
