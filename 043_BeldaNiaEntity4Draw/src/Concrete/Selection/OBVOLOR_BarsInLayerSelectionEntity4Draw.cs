/*
 * Builds the highlight geometry for bars in selected layers. For each entry in the layer selection
 * it walks every bar layout. Where the entry's LayerDrawIndex is -1 or equals the layout ID, it
 * adds one shape per bar. VisualBrushes and VisualPens are refilled in step with GeometryInfo, so
 * index i of each list styles geometry item i. All items share the one selection brush and pen
 * instance set in the constructor.
 */
using PrideLor.Exceptions;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.Selection;
using BeldaNia.Entity4Draw.Concrete.BarsInLayer;
using BeldaNia.Entity4Draw.Extensions;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;
using PrideLor.Utility;

namespace BeldaNia.Entity4Draw.Concrete.Selection
{
    internal class OBVOLOR_BarsInLayerSelectionEntity4Draw : OBVOLOR_BarsInlLayerEntity4DrawBase, IXEP_BarsInLayerSelectionEntity4Draw
    {
        #region Constructor
        public OBVOLOR_BarsInLayerSelectionEntity4Draw(Abstract.Shared.IXEP_Entity4DrawContext context)
			: base("OBVOLOR_DrawFramework_entity4DrawBarLayersSelection", context)
        {
            // The base constructor runs first, so replacing NotSelected here makes the selection
            // colours the defaults that CreateGeoData uses.
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.PointSelectionBrush();
            SetBrush(DrawHelp.BrushHelp.NotSelected);

            DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.PointSelectionPen();
            SetPen(DrawHelp.PenHelp.NotSelected);
        }
        #endregion

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager, ModelManager.Manager4BarsLayout);

            IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
            VisualBrushes.Clear();
            VisualPens.Clear();

            foreach (var selectionLayerValues in ModelManager.SelectionManager.LayerSelection.Items.Values)
            {
                foreach (var bars in ModelManager.Manager4BarsLayout.Items.Values)
                {
                    // -1 matches every layout. Overlapping selection entries, for example one with
                    // -1 and one with ID 3, add the bars of layout 3 twice.
                    if (selectionLayerValues.LayerDrawIndex == -1
                        || selectionLayerValues.LayerDrawIndex == bars.ID)
                    {
                        foreach (var bar in bars.Items.Values)
                        {
                            geoData.GeometryInfo.Add(bar.Create(bars));
                            VisualBrushes.Add(DrawHelp.BrushHelp.NotSelected);
                            VisualPens.Add(DrawHelp.PenHelp.NotSelected);
                        }
                    }
                }
            }
            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
        }
    }
}
