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
    /// <summary> T 混凝土截面Controller类 </summary>
    internal class XEP_TRecognizedController : OBVOLOR_BaseController, IXEP_TRecognizedController
    {

        /// <summary> 构造T截面Controller </summary>
        /// <param name="conDH">T截面外形绘图帮助器</param>
        /// <param name="shapePointsDH">T截面外形点绘图帮助器</param>
        /// <param name="barsInLayerDH">T截面钢筋层绘图帮助器</param>
        /// <param name="barLayersTextDH">T截面钢筋层绘图① 绘图帮助器</param>
        /// <param name="stirrupsDH">T截面箍筋绘图帮助器</param>
        /// <param name="stirrupsTextDH">T截面箍筋绘图① 绘图帮助器</param>
        /// <param name="coverDH">T截面保护层绘图帮助器</param>
        /// <param name="coverTextDH">T截面保护层绘图① 绘图帮助器</param>
        /// <param name="horAxisDH">T截面水平轴绘图帮助器</param>
        /// <param name="verAxisDH">T截面垂直轴绘图帮助器</param>
        /// <param name="horAxisTextDH">T截面水平轴绘图帮助器①</param>
        /// <param name="verAxisTextDH">T截面垂直轴绘图帮助器①</param>
        /// <param name="pointSelDH">T截面点的选择绘图帮助器</param>
        /// <param name="stirrupSelectionDH">T截面自由箍筋的选择绘图帮助器</param>
        /// <param name="barsInLayerSelectionDH">T截面钢筋层的选择绘图帮助器</param>
        /// <param name="layoutStirrupDH">T截面箍筋的选择绘图帮助器</param>
        /// <param name="offSetDH">截面偏移量帮助器</param>
        /// <param name="horGridLinesDH">轴线网格线绘图帮助器①</param>
        /// <param name="horGridLinesTextDH">轴线网格线绘图帮助器②</param>
        /// <param name="freeBarHelp">自由钢筋图形绘图帮助器①</param>
        /// <param name="freeStirrupsDH">自由箍筋绘图帮助器①</param>
        public XEP_TRecognizedController(IXEP_ConcreteShapeDrawHelp conDH,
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


            //T 识别截面绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShape"] = conDH;

            //T识别截面外形点绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShapePoints"] = shapePointsDH;

            //T识别截面钢筋层绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayers"] = barsInLayerDH;

            //T识别截面钢筋层绘图① 帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayersText"] = barLayersTextDH;

            //T识别截面箍筋绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawStirrups"] = stirrupsDH;

            //T识别截面箍筋绘图① 帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawStirrupsText"] = stirrupsTextDH;

            //T识别截面保护层绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCoverRectangle"] = coverDH;

            //T识别截面保护层绘图① 帮助器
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
