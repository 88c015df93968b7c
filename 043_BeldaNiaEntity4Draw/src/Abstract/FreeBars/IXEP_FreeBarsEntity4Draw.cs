using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.FreeBars
{
    /// <summary>
    /// Drawing entity of the FreeBars.
    /// </summary>
    public interface IXEP_FreeBarsEntity4Draw : IXEP_Entity4Draw
    {
    }
}
