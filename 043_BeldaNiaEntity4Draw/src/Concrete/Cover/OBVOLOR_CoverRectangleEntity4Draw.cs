using System;
using System.Windows;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Infrastructure;
using PrideLor.Exceptions;
using BeldaNia.Entity4Draw.Abstract.Cover;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;
using OBVOLOR_DrawFramework.Shared.Abstract;
using OBVOLOR_DrawFramework.Shared.Infrastructure;
using OBVOLOR_SectionCheckInterfaces.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.Cover
{
    /// <summary>
    /// Draws markers for the top, bottom and left cover of a rectangular section.
    /// </summary>
    internal class OBVOLOR_CoverRectangleEntity4Draw : OBVOLOR_CoverEntity4DrawBase, IXEP_CoverRectangleEntity4Draw
    {
        public OBVOLOR_CoverRectangleEntity4Draw(IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawCoverRectangle", context)
        {
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.CoverBrush();
            SetBrush(DrawHelp.BrushHelp.NotSelected);
            DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.CoverPen();
            SetPen(DrawHelp.PenHelp.NotSelected);
        }

        protected OBVOLOR_CoverRectangleEntity4Draw(string visualObjectName, IXEP_Entity4DrawContext context)
            : base(visualObjectName, context)
        { 
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.CoverBrush();
            SetBrush(DrawHelp.BrushHelp.NotSelected);
            DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.CoverPen();
            SetPen(DrawHelp.PenHelp.NotSelected);
        }

        #region Overrides of IXEP_Entity4Draw
        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            OBVOLOR_Exceptions.CheckNull<InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

            IXEP_GeometryDrawingData geoData = OBVOLOR_DrawingSharedFactory.CreateGeometryDrawingData();

            VisualBrushes.Clear();
            VisualPens.Clear();

            Rect bounds = ModelManager.Bounds;
            double signSize = GetSignSize(bounds);

            // cover horizontal is on special layout
            if (ModelManager.ShapeManager.MemberType != OBVOLOR_eMemberType.PlainConcrete)
            {
                // A cover type is passed together with an isBottom flag; CoverCtop goes with true,
                // so it is placed at the bottom-center anchor.
                geoData.GeometryInfo.Add(AddOneCoverSignHorizontal(bounds, signSize, ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCtop, true, 0));
                AddBrushAndPen(ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCtop, DrawHelp, VisualBrushes, VisualPens);

                // CoverCbottom goes with false, so it is placed at the top-center anchor.
                geoData.GeometryInfo.Add(AddOneCoverSignHorizontal(bounds, signSize, ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCbottom, false, 1));
                AddBrushAndPen(ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCbottom, DrawHelp, VisualBrushes, VisualPens);

                geoData.GeometryInfo.Add(AddVerticalCoverSign(bounds, signSize, ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCleft, 2));
                AddBrushAndPen(ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCleft, DrawHelp, VisualBrushes, VisualPens);
            } else
            {
                // Plain concrete draws only the horizontal covers listed in LayerPositions, so the
                // indices are packed in order: a section with only Bottom gets bottom 0 and left
                // 1.
                int index = 0;

                if (ModelManager.Cover.LayerPositions.Contains(OBVOLOR_eLayerPosition.Top))
                {
                    geoData.GeometryInfo.Add(AddOneCoverSignHorizontal(bounds, signSize, ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCtop, true, index));
                    AddBrushAndPen(ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCtop, DrawHelp, VisualBrushes, VisualPens);
                    index++;
                }
                if (ModelManager.Cover.LayerPositions.Contains(OBVOLOR_eLayerPosition.Bottom))
                {
                    geoData.GeometryInfo.Add(AddOneCoverSignHorizontal(bounds, signSize, ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCbottom, false, index));
                    AddBrushAndPen(ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCbottom, DrawHelp, VisualBrushes, VisualPens);
                    index++;
                }

                geoData.GeometryInfo.Add(AddOneCoverSignVertical(bounds, signSize, ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCleft, index));
                AddBrushAndPen(ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCleft, DrawHelp, VisualBrushes, VisualPens);
            }



            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
        }

        /// <summary>
        /// This ignores its type and index arguments and always builds the CoverCleft marker with
        /// index 2; derived classes can override it.
        /// </summary>
        protected virtual IXEP_GeometryDrawingDataItem AddVerticalCoverSign(Rect bounds, double signSize, IXEP_CoverData cover, OBVOLOR_eCoverValueType type, int index)
        {
            return AddOneCoverSignVertical(bounds, signSize, ModelManager.Cover, OBVOLOR_eCoverValueType.CoverCleft, 2);
        }

        #endregion Overrides of IXEP_Entity4Draw
    }
}
