using System.Collections.Generic;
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
    /// <summary> 矩形自由截面Controller类 </summary>
    internal class XEP_RectangleFreeController: OBVOLOR_RectangleRecognizedController, IXEP_RectangleFreeController
    {
         
        /// <summary> 构造矩形自由截面Controller </summary>
        /// <param name="conDH">矩形自由截面外形绘图帮助器</param>
        /// <param name="shapePointsDH">矩形自由截面外形点绘图帮助器</param>
        /// <param name="barsInLayerDH">矩形自由截面钢筋层绘图帮助器</param>
        /// <param name="barLayersTextDH">矩形自由截面钢筋层绘图① 绘图帮助器</param>
        /// <param name="stirrupsDH">矩形自由截面箍筋绘图帮助器</param>
        /// <param name="stirrupsTextDH">矩形自由截面箍筋绘图① 绘图帮助器</param>
        /// <param name="coverDH">矩形自由截面保护层绘图帮助器</param>
        /// <param name="coverTextDH">矩形自由截面保护层绘图① 绘图帮助器</param>
        /// <param name="horAxisDH">矩形自由截面水平轴绘图帮助器</param>
        /// <param name="verAxisDH">矩形自由截面垂直轴绘图帮助器</param>
        /// <param name="horAxisTextDH">矩形自由截面水平轴绘图帮助器①</param>
        /// <param name="verAxisTextDH">矩形自由截面垂直轴绘图帮助器①</param>
        /// <param name="pointSelDH">矩形自由截面点的选择绘图帮助器</param>
        /// <param name="stirrupSelectionDH">矩形自由截面自由箍筋的选择绘图帮助器</param>
        /// <param name="barsInLayerSelectionDH">矩形自由截面钢筋层的选择绘图帮助器</param>
        /// <param name="layoutStirrupDH">矩形自由截面箍筋的选择绘图帮助器</param>
        /// <param name="offSetDH">截面偏移量帮助器</param>
        /// <param name="horGridLinesDH">轴线网格线绘图帮助器①</param>
        /// <param name="horGridLinesTextDH">轴线网格线绘图帮助器②</param>
        /// <param name="freeBarHelp">自由钢筋图形绘图帮助器①</param>
        /// <param name="freeStirrupsDH">自由箍筋绘图帮助器①</param>
        public XEP_RectangleFreeController(IXEP_ConcreteShapeDrawHelp conDH,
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
                                          IXEP_FreeStirrupsDrawHelp freeStirrupsDH):base(conDH,  
                                                                                        shapePointsDH,  
                                                                                        barsInLayerDH,  
                                                                                        barLayersTextDH,  
                                                                                        stirrupsDH,  
                                                                                        stirrupsTextDH, 
                                                                                        coverDH,
                                                                                        coverTextDH, 
                                                                                        horAxisDH, 
                                                                                        verAxisDH,  
                                                                                        horAxisTextDH,  
                                                                                        verAxisTextDH,  
                                                                                        pointSelDH,  
                                                                                        stirrupSelectionDH,  
                                                                                        barsInLayerSelectionDH,  
                                                                                        layoutStirrupDH,  
                                                                                        offSetDH,  
                                                                                        horGridLinesDH,  
                                                                                        horGridLinesTextDH,  
                                                                                        freeBarHelp,  
                                                                                        freeStirrupsDH)
        {
            //移除 保护层图
            m_helpers.Remove("OBVOLOR_DrawFramework_entity4DrawCoverRectangle");

            // 移除 保护层绘图① 帮助器
            m_helpers.Remove("OBVOLOR_DrawFramework_entity4DrawCoverRectangleText");
            
        }
    }
}
