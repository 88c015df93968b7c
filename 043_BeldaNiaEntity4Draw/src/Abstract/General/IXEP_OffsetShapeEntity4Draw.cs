using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.General
{
    /// <summary>
    /// Drawing entity of the OffsetShape.
    /// </summary>
    public interface IXEP_OffsetShapeEntity4Draw : IXEP_Entity4Draw
    {
    }
}
