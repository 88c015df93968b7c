/*
 * Places a bar-layer label near the top-right corner of the drawing bounds instead of beside the
 * bars. The text, colours and geometry come from the shared text base class, and only the two
 * position hooks are replaced. The vertical position is the top edge of the bounds.
 */
using System.Windows;
using ZalraVan.Model.Infrastructure;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using BeldaNia.Entity4Draw.Abstract.BarsInLayer;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Abstract.Shared;

namespace BeldaNia.Entity4Draw.Concrete.BarsInLayer
{
    internal class OBVOLOR_BarsInLayerCircleTextEntity4Draw : OBVOLOR_BarsInlLayerTextEntity4DrawBase, IXEP_BarsInLayerCircleTextEntity4Draw
    {
        public OBVOLOR_BarsInLayerCircleTextEntity4Draw(IXEP_BoundsHelper boundsHelp, IXEP_Entity4DrawContext context) 
            : base("OBVOLOR_DrawFramework_entity4DrawBarLayersCircleText", boundsHelp, context)
        {
        }

        protected override double GetVerticalTextPosition(IXEP_BarsInLayer layer, Rect bounds, double moveLimit)
        {
            return bounds.TopRight.Y;
        }

        protected override double GetHorizontalTextPosition(IXEP_BarsInLayer layer, Rect bounds, double moveLimit)
        {
            // The label is pulled left from the right edge by four move limits. With a right edge
            // at X 0.5 and a move limit of 0.01, the result is 0.5 - 0.04 = 0.46.
            return bounds.BottomRight.X - 4 * moveLimit;
        }
    }
}
