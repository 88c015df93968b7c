/*
 * Builds drawing geometry for every bar of every reinforcement layer held by the model manager,
 * and records one brush and pen per bar alongside it. The static helper holds the rules shared
 * with the label entities: it picks the not-selected or the detailing colours from a layer's
 * detailing flag, and it formats a layer's label from its bar count and converted diameter.
 * CreateGeoData clears the brush and pen lists, then fills them in the same order as the geometry
 * list, so entry i of each list belongs to geometry i.
 */
using System.Collections.Generic;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using PrideLor.Exceptions;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using System.Windows.Media;
using ZalraVan.Model.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.BarsInLayer;
using BeldaNia.Entity4Draw.Abstract.General;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Extensions;
using BeldaNia.Entity4Draw.Infrastructure;
using BeldaNia.Entity4Draw.ResTrans;
using System.Windows.Data;

namespace BeldaNia.Entity4Draw.Concrete.BarsInLayer
{
    internal class OBVOLOR_BarsInLayersEntity4Draw : OBVOLOR_BarsInlLayerEntity4DrawBase, IXEP_BarsInLayersEntity4Draw
    {
        public OBVOLOR_BarsInLayersEntity4Draw(IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawBarLayers", context)
        {

        }

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager, ModelManager.Manager4BarsLayout);

            IXEP_GeometryDrawingData data = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
            // Clearing first makes each call rebuild the lists from scratch. Without it the lists
            // would grow on every redraw and stop lining up with the new geometry entries.
            this.VisualBrushes.Clear();
            this.VisualPens.Clear();

            foreach (var layer in ModelManager.Manager4BarsLayout.Items.Values)
            {
                foreach (var bar in layer.Items.Values)
                {
                    // Each bar builds its own geometry and is given its owning layer.
                    data.GeometryInfo.Add(bar.Create(layer));
                    // This runs once per bar, not once per layer, so a layer with three bars adds
                    // three identical brush and pen pairs and keeps the lists parallel to
                    // GeometryInfo.
                    OBVOLOR_BarsInLayerEntity4DrawHelp.AddBrushAndPen(layer, DrawHelp, VisualBrushes, VisualPens);
                }
            }

            CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return data;
        }
    }

    public static class OBVOLOR_BarsInLayerEntity4DrawHelp
    {
        public static void AddBrushAndPen(IXEP_BarsInLayer layer,
                                          IXEP_DrawColorHelp drawHelp,
                                          IList<Brush> visualBrushes,
                                          IList<Pen> visualPens)
        {
            var visualObject = SelectBrushPen(layer, drawHelp);
            visualBrushes.Add(visualObject.Key);
            visualPens.Add(visualObject.Value);
        }

        /// <summary>
        /// Only layers whose detailing type is eYes get the detailing brush and pen; any other
        /// value keeps the not-selected pair. The brush is returned as Key and the pen as Value.
        /// </summary>
        public static KeyValuePair<Brush, Pen> SelectBrushPen(IXEP_BarsInLayer layer, IXEP_DrawColorHelp drawHelp)
        {
            var brushStorger = drawHelp.BrushHelp.NotSelected;
            var penStorger = drawHelp.PenHelp.NotSelected;
            if (layer.Info.DetailingType == XEP_eDetailingTypeBars.eYes)
            {
                brushStorger = drawHelp.BrushHelp.Detailing;
                penStorger = drawHelp.PenHelp.Detailing;
            }
            return new KeyValuePair<Brush, Pen>(brushStorger, penStorger);
        }

        public static string GetLayerText(IXEP_BarsInLayer layer, IValueConverter conventor)
        {
            // The diameter passes through the converter with null target type, parameter and
            // culture. If 4 bars have a diameter that converts to "16", the text is "4∅16".
            var text = $"{layer.Info.NumberOfBars}∅{conventor.Convert(layer.Info.Diameter, null, null, null)}";

            // Side layers get the bar count prefixed a second time, so the same layer reads
            // "4+4∅16".
            if (layer.Info.Position == XEP_eLayerPosition.eSide) text = $"{layer.Info.NumberOfBars}+{text}";

            return text;
        }
    }
}
