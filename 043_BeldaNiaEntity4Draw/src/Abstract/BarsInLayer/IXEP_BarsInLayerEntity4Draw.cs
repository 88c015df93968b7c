using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.BarsInLayer
{
    /// <summary>
    /// Drawing entity of the BarsInLayers.
    /// </summary>
    public interface IXEP_BarsInLayersEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the BarsInLayersText.
    /// </summary>
    public interface IXEP_BarsInLayersTextEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the BarsInLayerCircleText.
    /// </summary>
    public interface IXEP_BarsInLayerCircleTextEntity4Draw : IXEP_Entity4Draw
    {
    }
}
