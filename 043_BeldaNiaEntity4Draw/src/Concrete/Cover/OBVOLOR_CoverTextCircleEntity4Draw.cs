/*
 * Builds the cover text label for a circular cross-section. When the stirrup layout has any item,
 * it creates one visual text for the uniform cover, placed from the model bounds at the standard
 * text height. It then converts each text into geometry scaled by the context's pixels per metre.
 * With no stirrups, the returned data has no items.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Infrastructure;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using XEP_GeometryUtils.Infrastructure;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Abstract.Cover;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;

namespace BeldaNia.Entity4Draw.Concrete.Cover
{
    internal class OBVOLOR_CoverTextCircleEntity4Draw : OBVOLOR_CoverTextEntity4DrawBase, IXEP_CoverTextCircleEntity4Draw
    {
        public OBVOLOR_CoverTextCircleEntity4Draw(IXEP_BoundsHelper boundsHelp, IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawCoverCircleText", boundsHelp, context)
        {

        }

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            XEP_Exceptions.CheckNull<InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

            VisualBrushes.Clear();
            VisualPens.Clear();

            Rect bounds = ModelManager.Bounds;

            // create text data
            IList<IXEP_VisualText> textData = new List<IXEP_VisualText>();

            // if there are no stirrups, no cover sign for stirrups should be visible
            if (ModelManager.Manager4StirrupsLayout.Items.Count != 0)
            {
                textData.Add(CreateVisualText(ModelManager.Cover, bounds, OBVOLOR_TextDefinition.TextHeight(), XEP_eCoverValueType.eUniform));
            }

            IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

            // Pixels per metre for these bounds scale the text into geometry. Each text gets its
            // running index both as its name string and as its ID, so the single label becomes "0"
            // with ID 0.
            double pixels = context.Pixels4Meter(bounds);
            int index = 0;

            foreach (IXEP_VisualText text in textData)
            {
                geoData.GeometryInfo.Add(text.CreateGeometry(pixels, index.ToString(), index));
                index++;
            }

            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
        }

    }
}
