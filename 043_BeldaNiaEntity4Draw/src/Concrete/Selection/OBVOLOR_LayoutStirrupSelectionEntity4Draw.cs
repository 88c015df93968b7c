/*
 * Builds highlight geometry for selected layout stirrups. For each selection entry it walks every
 * stirrup in the layout manager. A StirrupDrawIndex of -1 matches all of them, and any other value
 * matches only the stirrup with that ID. Every branch of a matched stirrup is drawn. The brush and
 * pen lists grow in step with GeometryInfo, one entry per branch.
 */
using System.Windows.Media;
using PrideLor.Exceptions;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.Selection;
using BeldaNia.Entity4Draw.Concrete.Stirrups;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;
using PrideLor.Utility;

namespace BeldaNia.Entity4Draw.Concrete.Selection
{
    internal class OBVOLOR_LayoutStirrupSelectionEntity4Draw : OBVOLOR_StirrupEntity4DrawBase, IXEP_LayoutStirrupSelectionEntity4Draw
    {
        #region Constructor
        public OBVOLOR_LayoutStirrupSelectionEntity4Draw(Abstract.Shared.IXEP_Entity4DrawContext context)
			: base("OBVOLOR_DrawFramework_entity4DrawLayoutStirrupSelection", context)
        {
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.PointSelectionBrush();
            SetBrush(DrawHelp.BrushHelp.NotSelected);

            // The base constructor has already set the stirrup colours; these assignments replace
            // only the not-selected brush and pen.
            DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.StirrupSelectedPen();
            SetPen(DrawHelp.PenHelp.NotSelected);
        }
        #endregion

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

            IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
            VisualBrushes.Clear();
            VisualPens.Clear();

            foreach (var selectionStirrupsValues in ModelManager.SelectionManager.LayoutStirrupSelection.Items.Values)
            {
                foreach (var stirrup in ModelManager.Manager4StirrupsLayout.Items)
                {
                    // With -1 every stirrup matches. One -1 entry plus one entry naming stirrup 2
                    // therefore draws the branches of stirrup 2 twice.
                    if (selectionStirrupsValues.StirrupDrawIndex == -1
                        || selectionStirrupsValues.StirrupDrawIndex == stirrup.Value.ID)
                    {
                        foreach (var layoutStirrupBranch in stirrup.Value.Items)
                        {
                            // The offset comes from the stirrup, not the branch, so all branches
                            // of one stirrup share the same band width.
                            double offset = stirrup.Value.Diameter / 2.0;
                            geoData.GeometryInfo.Add(CreateExactShape(layoutStirrupBranch.Value, offset));
                            VisualBrushes.Add(DrawHelp.BrushHelp.NotSelected);
                            // A separate Pen copy per branch keeps each item's pen independent of
                            // the shared default.
                            Pen clonePen = DrawHelp.PenHelp.NotSelected.Clone();
                            VisualPens.Add(clonePen);
                        }
                    }
                }
            }
            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
        }
    }
}
