namespace ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD.Magnitudes
{
    /// <summary>
    /// Magnitude of a result in a node.
    /// </summary>
    public interface INordevanMagnitude0D : INordevanMagnitude
    {
    }
}
