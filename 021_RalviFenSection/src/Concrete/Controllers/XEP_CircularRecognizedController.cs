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
    /// <summary> 圆形混凝土截面Controller类 </summary>
    internal class XEP_CircularRecognizedController: OBVOLOR_BaseController ,IXEP_CircularRecognizedController
    {
         
        /// <summary> 构造圆形截面Controller </summary>
        /// <param name="conDH">圆形截面外形绘图帮助器</param>
        /// <param name="shapePointsDH">圆形截面外形点绘图帮助器</param>
        /// <param name="barsInLayerDH">圆形截面钢筋层绘图帮助器</param>
        /// <param name="barsInLayerTextDH">圆形截面钢筋层绘图① 绘图帮助器</param>
        /// <param name="stirrupsDH">圆形截面箍筋绘图帮助器</param>
        /// <param name="stirrupsTextDH">圆形截面箍筋绘图① 绘图帮助器</param>
        /// <param name="coverDH">圆形截面保护层绘图帮助器</param>
        /// <param name="coverTextDH">圆形截面保护层绘图① 绘图帮助器</param>
        /// <param name="horAxisDH">圆形截面水平轴绘图帮助器</param>
        /// <param name="verAxisDH">圆形截面垂直轴绘图帮助器</param>
        /// <param name="horAxisTextDH">圆形截面水平轴绘图帮助器①</param>
        /// <param name="verAxisTextDH">圆形截面垂直轴绘图帮助器①</param>
        /// <param name="pointSelDH">圆形截面点的选择绘图帮助器</param>
        /// <param name="stirrupSelectionDH">圆形截面自由箍筋的选择绘图帮助器</param>
        /// <param name="barsInLayerSelectionDH">圆形截面钢筋层的选择绘图帮助器</param>
        /// <param name="layoutStirrupDH">圆形截面箍筋的选择绘图帮助器</param>
        /// <param name="offSetDH">截面偏移量帮助器</param>
        /// <param name="horGridLinesDH">轴线网格线绘图帮助器①</param>
        /// <param name="horGridLinesTextDH">轴线网格线绘图帮助器②</param>
        /// <param name="freeBarHelp">自由钢筋图形绘图帮助器①</param>
        /// <param name="freeStirrupsDH">自由箍筋绘图帮助器①</param>
        public XEP_CircularRecognizedController(IXEP_OffsetShapeDrawHelp offSetDH,
                                                IXEP_ConcreteShapePointsDrawHelp shapePointsDH,
                                                IXEP_BarsInLayersDrawHelp barsInLayerDH,
                                                IXEP_BarsInLayersCircleTextDrawHelp barsInLayerTextDH,
                                                IXEP_HorizontalAxisShapeDrawHelp horAxisDH,
                                                IXEP_VerticalAxisShapeDrawHelp verAxisDH,
                                                IXEP_HorizontalAxisTextDrawHelp horAxisTextDH,
                                                IXEP_VerticalAxisTextDrawHelp verAxisTextDH, 
                                                IXEP_StirrupsDrawHelp stirrupsDH,
                                                IXEP_StirrupsCircleTextDrawHelp stirrupsTextDH, 
                                                IXEP_CoverShapeCircleDrawHelp coverDH,
                                                IXEP_CoverTextCircleDrawHelp coverTextDH,
                                                IXEP_PointSelectionDrawHelp pointSelDH, 
                                                IXEP_FreeStirrupSelectionDrawHelp stirrupSelectionDH,
                                                IXEP_BarsInLayerSelectionDrawHelp barsInLayerSelectionDH,
                                                IXEP_LayoutStirrupSelectionDrawHelp layoutStirrupDH,
                                                IXEP_ConcreteShapeDrawHelp conDH,
                                                IXEP_GridLinesShapeDrawHelp horGridLinesDH,
                                                IXEP_GridLinesTextDrawHelp horGridLinesTextDH,
                                                IXEP_FreeBarsDrawHelp freeBarHelp,
                                                IXEP_FreeStirrupsDrawHelp freeStirrupsDH)
        {

            //截面偏移量绘制帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawShapeOffset"] =  offSetDH;

            //圆形截面形态绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShape"] = conDH;

            //圆形截面钢筋绘图帮助器 
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayers"] = barsInLayerDH;

            // 圆形截面钢筋文本绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawBarLayersCircleText"] = barsInLayerTextDH;

            //圆形截面外形点绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCssShapePoints"] = shapePointsDH;

            //截面水平轴绘图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawHorizontalAxis"] = horAxisDH;

            //截面垂直轴绘制帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawVerticalAxis"] = verAxisDH;

            
            //截面水平轴绘制帮助器 ①
            m_helpers["OBVOLOR_DrawFramework_entity4DrawHorizontalAxisText"] = horAxisTextDH;

            //截面垂直轴绘制帮助器 ①
            m_helpers["OBVOLOR_DrawFramework_entity4DrawVerticalAxisText"] = verAxisTextDH;

            //保护层形态绘制图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCoverCircle"] = coverDH;

            //保护层文本绘制帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawCoverCircleText"] = coverTextDH;

            //箍筋形态绘制图帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawStirrups"] = stirrupsDH;

            //箍筋文本绘制帮助器
            m_helpers["OBVOLOR_DrawFramework_entity4DrawStirrupsCircleText"] = stirrupsTextDH;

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
