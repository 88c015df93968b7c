using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.FreeStirrups
{
    /// <summary>
    /// Drawing entity of the FreeStirrups.
    /// </summary>
    public interface IXEP_FreeStirrupsEntity4Draw : IXEP_Entity4Draw
    {
    }
}
