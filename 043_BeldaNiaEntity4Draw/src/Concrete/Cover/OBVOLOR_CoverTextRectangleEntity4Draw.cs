/*
 * Draws the cover-value labels for a rectangular cross-section. Members other than footings always
 * get bottom, top and side labels. Footings get bottom and top labels only when the cover lists
 * that layer position, and a side label in every case. The labels become geometry with one
 * pixels-per-meter value and are named by their index. The protected constructor lets subclasses
 * reuse this logic under their own visual object name.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using System.Windows;
using ZalraVan.Model.Infrastructure;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.Cover
{
    internal class OBVOLOR_CoverTextRectangleEntity4Draw : OBVOLOR_CoverTextEntity4DrawBase
    {
        public OBVOLOR_CoverTextRectangleEntity4Draw(IXEP_BoundsHelper boundsHelp, IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawCoverRectangleText", boundsHelp, context)
        {

        }
        /// <summary>
        /// Lets a subclass pass a different visual object name while keeping this label logic.
        /// </summary>
        protected OBVOLOR_CoverTextRectangleEntity4Draw(string visualObjectName,
                                                    IXEP_BoundsHelper boundsHelp, 
                                                    IXEP_Entity4DrawContext context)
            : base(visualObjectName, boundsHelp, context)
        {

        }

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

            // This method clears the brush and pen lists and adds nothing back, so they stay empty
            // after the call.
            this.VisualBrushes.Clear();
            this.VisualPens.Clear();
            Rect bounds = ModelManager.Bounds;

            IList<IXEP_VisualText> visuals = new List<IXEP_VisualText>();

            // Footings are the only member type where bottom and top labels are conditional.
            if (ModelManager.ShapeManager.MemberType != XEP_eMemberType.eFooting)
            {
                visuals.Add(CreateVisualText(ModelManager.Cover, bounds, OBVOLOR_TextDefinition.TextHeight(), XEP_eCoverValueType.eBottom));
                visuals.Add(CreateVisualText(ModelManager.Cover, bounds, OBVOLOR_TextDefinition.TextHeight(), XEP_eCoverValueType.eTop));
                visuals.Add(CreateVisualText(ModelManager.Cover, bounds, OBVOLOR_TextDefinition.TextHeight(), XEP_eCoverValueType.eSide));
            }
            else
            {
                // For a footing whose cover lists only eBottom, the result is a bottom and a side
                // label, indices 0 and 1.
                if (ModelManager.Cover.LayerPositions.Contains(XEP_eLayerPosition.eBottom))
                {
                    visuals.Add(CreateVisualText(ModelManager.Cover, bounds, OBVOLOR_TextDefinition.TextHeight(), XEP_eCoverValueType.eBottom));
                }
                if (ModelManager.Cover.LayerPositions.Contains(XEP_eLayerPosition.eTop))
                {
                    visuals.Add(CreateVisualText(ModelManager.Cover, bounds, OBVOLOR_TextDefinition.TextHeight(), XEP_eCoverValueType.eTop));
                }
                visuals.Add(CreateVisualText(ModelManager.Cover, bounds, OBVOLOR_TextDefinition.TextHeight(), XEP_eCoverValueType.eSide));
            }

            IXEP_GeometryDrawingData data = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

            var index = 0;
            // Computed once from the bounds and reused for every label.
            var pxm = context.Pixels4Meter(bounds);
            foreach (var visual in visuals)
            {
                // Names follow insertion order: bottom, top, side, skipping any label that was not
                // added.
                data.GeometryInfo.Add(visual.CreateGeometry(pxm, index.ToString(), index));
                index++;
            }

            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return data;
        }






    }
}
