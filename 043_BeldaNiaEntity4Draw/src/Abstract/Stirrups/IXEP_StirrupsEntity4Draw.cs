using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.Stirrups
{
    /// <summary>
    /// Drawing entity of the Stirrup.
    /// </summary>
    public interface IXEP_StirrupEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the StirrupText.
    /// </summary>
    public interface IXEP_StirrupTextEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the StirrupTextCircle.
    /// </summary>
    public interface IXEP_StirrupTextCircleEntity4Draw : IXEP_Entity4Draw
    {
    }
}
