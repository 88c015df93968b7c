/*
 * Draws the free reinforcement bars. It walks every free-bar group in the manager and every bar
 * inside it, adding one geometry item per bar. For each item it appends a brush and pen, so the
 * colour lists follow the geometry order. Bars marked for detailing get the detailing colours; all
 * others get the not-selected ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using PrideLor.Exceptions;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Concrete.General;
using BeldaNia.Entity4Draw.Extensions;
using BeldaNia.Entity4Draw.Abstract.FreeBars;
using ZalraVan.Model.Abstract.Reinforcement4General;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.General;
using BeldaNia.Entity4Draw.ResTrans;

namespace BeldaNia.Entity4Draw.Concrete.FreeBars
{
    internal class OBVOLOR_FreeBarsEntity4Draw : OBVOLOR_BaseShapeEntity4Draw, IXEP_FreeBarsEntity4Draw
    {
        public OBVOLOR_FreeBarsEntity4Draw(IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawFreeBars", context)
        {
            SetBrush(OBVOLOR_ColorsDefinition.FreeBarBrush());
            SetPen(OBVOLOR_ColorsDefinition.FreeBarPen());

            DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.FreeBarPen();
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.FreeBarBrush();

            // All three pen states are set to thickness 1, so a bar's outline width is the same
            // whether it is drawn not selected, selected or for detailing.
            DrawHelp.PenHelp.NotSelected.Thickness = 1;
            DrawHelp.PenHelp.Selected.Thickness = 1;
            DrawHelp.PenHelp.Detailing.Thickness = 1;
        }

        #region Implementation of IXEP_Entity4Draw

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            XEP_Exceptions.CheckNull<InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager, ModelManager.Manager4BarsFree);

            IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
            // The lists are cleared before the loop, leaving exactly one brush and one pen per bar
            // afterwards; with no bars, all three collections end up empty.
            VisualBrushes.Clear();
            VisualPens.Clear();
            foreach (IXEP_FreeBars drawRebars in ModelManager.Manager4BarsFree.Items.Values)
            {
                foreach (var freeBar in drawRebars.Items.Values)
                {
                    geoData.GeometryInfo.Add(freeBar.Create());

                    var brushPen = SelectBrushPen(freeBar, DrawHelp);
                    VisualBrushes.Add(brushPen.Key);
                    VisualPens.Add(brushPen.Value);
                }
            }

            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
        }

        /// <summary>
        /// Chooses by DetailingType alone: eYes gives the Detailing brush and pen, and any other
        /// value gives the NotSelected pair. The Selected pair is never returned here.
        /// </summary>
        public static KeyValuePair<Brush, Pen> SelectBrushPen(IXEP_FreeBar freeBar, IXEP_DrawColorHelp drawHelp)
        {
            Brush brush = drawHelp.BrushHelp.NotSelected;
            Pen pen = drawHelp.PenHelp.NotSelected;

            if (freeBar.DetailingType == XEP_eDetailingTypeBars.eYes)
            {
                brush = drawHelp.BrushHelp.Detailing;
                pen = drawHelp.PenHelp.Detailing;
            }

            return new KeyValuePair<Brush, Pen>(brush, pen);
        }
        #endregion Implementation of IXEP_Entity4Draw
    }
}
