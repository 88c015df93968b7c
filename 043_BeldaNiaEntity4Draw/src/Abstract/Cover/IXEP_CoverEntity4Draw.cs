using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.Cover
{
    /// <summary>
    /// Drawing entity of the CoverRectangle.
    /// </summary>
    public interface IXEP_CoverRectangleEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the CoverTextRectangle.
    /// </summary>
    public interface IXEP_CoverTextRectangleEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the CoverCircle.
    /// </summary>
    public interface IXEP_CoverCircleEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the CoverTextCircle.
    /// </summary>
    public interface IXEP_CoverTextCircleEntity4Draw : IXEP_Entity4Draw
    {
    }
}
