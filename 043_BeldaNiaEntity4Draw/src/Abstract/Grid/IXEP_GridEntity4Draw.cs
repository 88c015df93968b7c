using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.Grid
{
    /// <summary>
    /// Drawing entity of the GridLines.
    /// </summary>
    public interface IXEP_GridLines4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the GridLinesText.
    /// </summary>
    public interface IXEP_GridLinesText4Draw : IXEP_Entity4Draw
    {
    }
}
