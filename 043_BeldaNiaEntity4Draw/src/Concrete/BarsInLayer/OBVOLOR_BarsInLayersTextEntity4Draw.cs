/*
 * Bar-layer label entity that keeps the text base class's default placement and supplies only its
 * own visual object name.
 */
using ZalraVan.Model.Infrastructure;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using BeldaNia.Entity4Draw.Abstract.BarsInLayer;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Abstract.Shared;

namespace BeldaNia.Entity4Draw.Concrete.BarsInLayer
{
    internal class OBVOLOR_BarsInLayersTextEntity4Draw : OBVOLOR_BarsInlLayerTextEntity4DrawBase, IXEP_BarsInLayersTextEntity4Draw
    {
        public OBVOLOR_BarsInLayersTextEntity4Draw(IXEP_BoundsHelper boundsHelp, IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawBarLayersText", boundsHelp, context)
        {
        }
    }
}
