/*
 * Builds the drawing data for the cover sign of a circular cross-section. When the stirrup layout
 * holds any item, it emits one sign at the left centre of the model bounds for the uniform cover.
 * It pairs that sign with a brush and pen chosen by the current cover focus, using the sign
 * geometry and colour selection shared in the cover base class.
 */
using System;
using System.Windows;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Infrastructure;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using XEP_GeometryUtils.Infrastructure;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.Cover;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;

namespace BeldaNia.Entity4Draw.Concrete.Cover
{
    internal class OBVOLOR_CoverCircleEntity4Draw : OBVOLOR_CoverEntity4DrawBase, IXEP_CoverCircleEntity4Draw
    {
        /// <summary>
        /// The base constructor has already set a not-selected brush from the cover brush colour.
        /// This replaces it with the cover brush and also sets the cover pen, so the applied and
        /// not-selected values match.
        /// </summary>
        public OBVOLOR_CoverCircleEntity4Draw(IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawCoverCircle", context)
        {
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.CoverBrush();
            SetBrush(DrawHelp.BrushHelp.NotSelected);
            DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.CoverPen();
            SetPen(DrawHelp.PenHelp.NotSelected);
        }

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            XEP_Exceptions.CheckNull<InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

            IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

            // if there are no stirrups, no cover sign for stirrups should be visible

            if (ModelManager.Manager4StirrupsLayout.Items.Count != 0)
            {
                // Clearing before adding leaves exactly one brush and one pen for the single sign
                // item, which has ID 0.
                VisualBrushes.Clear();
                VisualPens.Clear();

                Rect bounds = ModelManager.Bounds;
                double signSize = GetSignSize(bounds);
                geoData.GeometryInfo.Add(AddOneCoverSignVertical(bounds, signSize, ModelManager.Cover, XEP_eCoverValueType.eUniform, 0));
                AddBrushAndPen(ModelManager.Cover, XEP_eCoverValueType.eUniform, DrawHelp, VisualBrushes, VisualPens);
            }

            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
        }
    }
}
