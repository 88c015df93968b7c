/*
 * Produces the cover signs for a rectangular cross-section. For any member type other than plain
 * concrete it emits three signs: horizontal ones for top and bottom cover and a side sign, with
 * IDs 0, 1 and 2. For plain concrete, the top and bottom signs appear only for layer positions
 * listed in the cover data, and the side sign takes the next free index. Each sign is followed by
 * its brush and pen, so VisualBrushes and VisualPens hold colours in the same order as the
 * geometry items.
 */
using System;
using System.Windows;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Infrastructure;
using PrideLor.Exceptions;
using BeldaNia.Entity4Draw.Abstract.Cover;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.Cover
{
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

        /// <summary>
        /// Lets a derived entity pass its own visual object name while keeping the same cover brush
        /// and pen set-up as the public constructor.
        /// </summary>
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
            XEP_Exceptions.CheckNull<InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

            IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

            // Both lists are cleared before any sign is added, so each call rebuilds them with one
            // entry per geometry item.
            VisualBrushes.Clear();
            VisualPens.Clear();

            Rect bounds = ModelManager.Bounds;
            double signSize = GetSignSize(bounds);

            // cover horizontal is on special layout
            if (ModelManager.ShapeManager.MemberType != XEP_eMemberType.ePlainConcrete)
            {
                geoData.GeometryInfo.Add(AddOneCoverSignHorizontal(bounds, signSize, ModelManager.Cover, XEP_eCoverValueType.eTop, true, 0));
                AddBrushAndPen(ModelManager.Cover, XEP_eCoverValueType.eTop, DrawHelp, VisualBrushes, VisualPens);

                geoData.GeometryInfo.Add(AddOneCoverSignHorizontal(bounds, signSize, ModelManager.Cover, XEP_eCoverValueType.eBottom, false, 1));
                AddBrushAndPen(ModelManager.Cover, XEP_eCoverValueType.eBottom, DrawHelp, VisualBrushes, VisualPens);

                // In this branch the side sign goes through the virtual AddVerticalCoverSign, so a
                // derived class can change it. The plain-concrete branch calls
                // AddOneCoverSignVertical directly.
                geoData.GeometryInfo.Add(AddVerticalCoverSign(bounds, signSize, ModelManager.Cover, XEP_eCoverValueType.eSide, 2));
                AddBrushAndPen(ModelManager.Cover, XEP_eCoverValueType.eSide, DrawHelp, VisualBrushes, VisualPens);
            } else
            {
                // The index counts only the signs actually added. With only the bottom layer
                // present, bottom gets 0 and side gets 1; with both layers, top gets 0, bottom 1
                // and side 2.
                int index = 0;

                if (ModelManager.Cover.LayerPositions.Contains(XEP_eLayerPosition.eTop))
                {
                    geoData.GeometryInfo.Add(AddOneCoverSignHorizontal(bounds, signSize, ModelManager.Cover, XEP_eCoverValueType.eTop, true, index));
                    AddBrushAndPen(ModelManager.Cover, XEP_eCoverValueType.eTop, DrawHelp, VisualBrushes, VisualPens);
                    index++;
                }
                if (ModelManager.Cover.LayerPositions.Contains(XEP_eLayerPosition.eBottom))
                {
                    geoData.GeometryInfo.Add(AddOneCoverSignHorizontal(bounds, signSize, ModelManager.Cover, XEP_eCoverValueType.eBottom, false, index));
                    AddBrushAndPen(ModelManager.Cover, XEP_eCoverValueType.eBottom, DrawHelp, VisualBrushes, VisualPens);
                    index++;
                }

                geoData.GeometryInfo.Add(AddOneCoverSignVertical(bounds, signSize, ModelManager.Cover, XEP_eCoverValueType.eSide, index));
                AddBrushAndPen(ModelManager.Cover, XEP_eCoverValueType.eSide, DrawHelp, VisualBrushes, VisualPens);
            }



            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
        }

        /// <summary>
        /// Virtual hook for the side sign of the non-plain-concrete branch. This implementation
        /// draws the eSide sign on the left edge from the manager's cover, with ID 2.
        /// </summary>
        protected virtual IXEP_GeometryDrawingDataItem AddVerticalCoverSign(Rect bounds, double signSize, IXEP_CoverData cover, XEP_eCoverValueType type, int index)
        {
            return AddOneCoverSignVertical(bounds, signSize, ModelManager.Cover, XEP_eCoverValueType.eSide, 2);
        }

        #endregion Overrides of IXEP_Entity4Draw
    }
}
