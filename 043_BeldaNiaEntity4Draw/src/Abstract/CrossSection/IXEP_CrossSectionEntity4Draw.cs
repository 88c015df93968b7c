using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.CrossSection
{
    /// <summary>
    /// Drawing entity of the ConcreteShape.
    /// </summary>
    public interface IXEP_ConcreteShapeEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the ConcreteShapePoints.
    /// </summary>
    public interface IXEP_ConcreteShapePointsEntity4Draw : IXEP_Entity4Draw
    {
    }
}
