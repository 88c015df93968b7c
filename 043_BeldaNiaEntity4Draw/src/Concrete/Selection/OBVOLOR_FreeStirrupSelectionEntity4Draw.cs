/*
 * Builds highlight geometry for the branches of selected free stirrups. Each selection entry names
 * a free stirrup and a BranchDrawIndex: -1 draws every branch, and any other value draws only the
 * branch whose ID matches. Each branch becomes a band through the inherited CreateExactShape. Its
 * brush and pen are appended at the same index as its geometry.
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
    internal class OBVOLOR_FreeStirrupSelectionEntity4Draw : OBVOLOR_StirrupEntity4DrawBase, IXEP_FreeStirrupSelectionEntity4Draw
    {
        #region Constructor
        public OBVOLOR_FreeStirrupSelectionEntity4Draw(Abstract.Shared.IXEP_Entity4DrawContext context)
			: base("OBVOLOR_DrawFramework_entity4DrawFreeStirrupSelection", context)
        {
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.PointSelectionBrush();
            SetBrush(DrawHelp.BrushHelp.NotSelected);

            // Replaces the not-selected pen set by the base constructor, which runs first. The
            // Detailing and Selected pens keep their base values.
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

            foreach (var selectionFreeStrirrups in ModelManager.SelectionManager.FreeStirrupSelection.Items.Values)
            {
                foreach (var freeStirrupBranch in selectionFreeStrirrups.FreeStirrup.Stirrup.Items.Values)
                {
                    if (selectionFreeStrirrups.BranchDrawIndex == -1
                        || selectionFreeStrirrups.BranchDrawIndex == freeStirrupBranch.ID)
                    {
                        // Offsetting half the diameter to each side gives a band as wide as the
                        // bar. For example, a diameter of 0.01 gives an offset of 0.005.
                        double offset = selectionFreeStrirrups.FreeStirrup.Stirrup.Diameter / 2.0;
                        geoData.GeometryInfo.Add(CreateExactShape(freeStirrupBranch, offset));
                        VisualBrushes.Add(DrawHelp.BrushHelp.NotSelected);
                        // Each item gets its own Pen copy, so changing one item's pen later does
                        // not alter the shared default or the other items.
                        Pen clonePen = DrawHelp.PenHelp.NotSelected.Clone();
                        VisualPens.Add(clonePen);
                    }
                }
            }
            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
        }
    }
}
