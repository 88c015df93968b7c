using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Abstract.Selection
{
    /// <summary>
    /// Drawing entity of the PointSelection.
    /// </summary>
    public interface IXEP_PointSelectionEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the FreeStirrupSelection.
    /// </summary>
    public interface IXEP_FreeStirrupSelectionEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the BarsInLayerSelection.
    /// </summary>
    public interface IXEP_BarsInLayerSelectionEntity4Draw : IXEP_Entity4Draw
    {
    }

    /// <summary>
    /// Drawing entity of the LayoutStirrupSelection.
    /// </summary>
    public interface IXEP_LayoutStirrupSelectionEntity4Draw : IXEP_Entity4Draw
    {
    }
}
