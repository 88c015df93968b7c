/*
 * Produces one bold, left-aligned label per non-empty reinforcement layer. CreateGeoData walks the
 * layers, records each layer's brush and pen, and builds a text visual for it. It then turns every
 * visual into geometry using one pixels-per-meter value, naming each entry by its index. Label
 * placement goes through two virtual hooks, horizontal and vertical, so subclasses can move the
 * text without repeating the collection logic. The brush and pen lists follow the same layer order
 * as the geometry entries.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraVan.Model.Infrastructure;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using System.Windows;
using System.Windows.Media;
using PrideLor.Exceptions;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Concrete.General;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;

namespace BeldaNia.Entity4Draw.Concrete.BarsInLayer
{
    internal abstract class OBVOLOR_BarsInlLayerTextEntity4DrawBase : OBVOLOR_BaseTextEntity4Draw
    {
        /// <summary>
        /// Supplies the move limit, the gap between the drawing bounds and the label.
        /// </summary>
        protected readonly IXEP_BoundsHelper m_boundsHelp;

        public OBVOLOR_BarsInlLayerTextEntity4DrawBase(string visualObjectName, IXEP_BoundsHelper boundsHelp,IXEP_Entity4DrawContext context)
            : base(visualObjectName, context)
        {
            m_boundsHelp = boundsHelp;
            DrawHelp.BrushHelp.Selected = new SolidColorBrush(OBVOLOR_ColorsDefinition.SelectedBrushColor());
            DrawHelp.BrushHelp.NotSelected = new SolidColorBrush(OBVOLOR_ColorsDefinition.NotSelectedBrushColor());
            DrawHelp.BrushHelp.Detailing = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingBrushColor());
            this.SetBrush(DrawHelp.BrushHelp.NotSelected);
            
            var pen = new Pen();
            pen.Brush = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingPenColor());
            pen.Thickness = 1;

            this.DrawHelp.PenHelp.NotSelected = pen;
            this.SetPen(this.DrawHelp.PenHelp.NotSelected);
            this.DrawHelp.PenHelp.Selected.Thickness = 1;
            this.DrawHelp.PenHelp.Detailing.Thickness = 1;
        }

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

            this.VisualBrushes.Clear();
            this.VisualPens.Clear();
            Rect bounds = ModelManager.Bounds;
            // The move limit is read once per call and shared by every label.
            double moveLimit = m_boundsHelp.GetMoveLimit4GridOnOff();

            IList<IXEP_VisualText> visuals = new List<IXEP_VisualText>();

            foreach (var layer in ModelManager.Manager4BarsLayout.Items.Values)
            {
                // Empty layers are skipped because the vertical position reads the layer's first
                // bar, which would fail on an empty layer. Skipping them also keeps brushes, pens
                // and visuals the same length.
                if (layer.Items.Count > 0)
                {
                    OBVOLOR_BarsInLayerEntity4DrawHelp.AddBrushAndPen(layer, DrawHelp, VisualBrushes, VisualPens);
                    visuals.Add(CreateVisualText(layer, bounds, OBVOLOR_TextDefinition.TextHeight(), moveLimit));
                }
            }

            IXEP_GeometryDrawingData data = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

            var index = 0;
            // Pixels per meter is derived from the bounds once and used for every label.
            var pxm = context.Pixels4Meter(bounds);
            XEP_Exceptions.CheckBool<System.ArgumentException>(PrideLor.Math.XEP_MathUtils.IsLessOrEqual(pxm, 0, 0.1));
            foreach (var visual in visuals)
            {
                // Each label is named by its position in layer order, "0", "1" and so on, and that
                // index is also passed on, matching the brush list order.
                data.GeometryInfo.Add(visual.CreateGeometry(pxm, index.ToString(), index)); 
                index++;
            }

            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);            

            return data;
        }

        /// <summary>
        /// By default the label sits at the Y of the layer's first bar. A side layer with two or
        /// more bars uses the midpoint of the first and last bars in the enumeration order of
        /// Items. For example, first Y 0.05 and last Y 0.35 give 0.2. The single-bar branch gives
        /// the same value as the default.
        /// </summary>
        protected virtual double GetVerticalTextPosition(IXEP_BarsInLayer layer, Rect bounds, double moveLimit)
        {
            var height = layer.Items.First().Value.Position.Y;

            if (layer.Info.Position == XEP_eLayerPosition.eSide)
            {
                if (layer.Items.Count == 1)
                {
                    height = layer.Items.First().Value.Position.Y;
                }
                else
                {
                    height = (layer.Items.Last().Value.Position.Y + layer.Items.First().Value.Position.Y) / 2;
                }
            }

            return height;
        }

        protected virtual double GetHorizontalTextPosition(IXEP_BarsInLayer layer, Rect bounds, double moveLimit)
        {
            // By default the label starts just right of the bounds: a right edge of 0.5 with a
            // move limit of 0.01 gives X 0.51.
            return bounds.BottomRight.X + moveLimit;
        }

        private IXEP_VisualText CreateVisualText(IXEP_BarsInLayer layer, Rect bounds, double textHeight, double moveLimit)
        {
            var resText = m_resText.Resolve();
            // The label colour follows the same detailing rule as the bar geometry, so the text
            // matches its layer.
            resText.Brush = OBVOLOR_BarsInLayerEntity4DrawHelp.SelectBrushPen(layer, DrawHelp).Key;
            resText.Origin = GetTextPosition(layer, bounds, moveLimit);
            // Uses the shared layer text format, for example "4∅16", or "4+4∅16" for side layers.
            resText.Value = OBVOLOR_BarsInLayerEntity4DrawHelp.GetLayerText(layer, DrawConventors.BarDiamConventor);
            resText.Height = textHeight;
            resText.HorizontalTextAlignment = TextAlignment.Left;
            resText.Bold = true;

            return resText;
        }

        private System.Windows.Point GetTextPosition(IXEP_BarsInLayer layer, Rect bounds, double moveLimit)
        {
            // Both coordinates come from the overridable hooks, so a subclass can change either
            // one alone.
            var x = GetHorizontalTextPosition(layer, bounds, moveLimit);
            var y = GetVerticalTextPosition(layer, bounds, moveLimit);

            return new System.Windows.Point(x, y);
        }
    }
}
