using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.Axis
{
    /// <summary>
    /// Drawing entity of the HorizontalAxis.
    /// </summary>
    public interface IXEP_HorizontalAxisEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the HorizontalAxisText.
    /// </summary>
    public interface IXEP_HorizontalAxisTextEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the VerticalAxis.
    /// </summary>
    public interface IXEP_VerticalAxisEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the VerticalAxisText.
    /// </summary>
    public interface IXEP_VerticalAxisTextEntity4Draw : IXEP_Entity4Draw
    {
    }
}
