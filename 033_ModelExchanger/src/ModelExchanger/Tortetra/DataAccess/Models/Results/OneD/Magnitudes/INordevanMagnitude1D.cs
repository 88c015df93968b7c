using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes
{
    /// <summary>
    /// Magnitude of a result in a section of a 1D member; tells which kind it is.
    /// </summary>
    public interface INordevanMagnitude1D : INordevanMagnitude
    {
        Magnitude1DType Magnitude1DType { get; }
    }
}
