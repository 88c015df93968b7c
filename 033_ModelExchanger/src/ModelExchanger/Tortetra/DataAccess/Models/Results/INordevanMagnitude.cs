namespace ModelExchanger.Tortetra.DataAccess.Models.Results
{
    /// <summary>
    /// The values of one result at one place.
    /// </summary>
    public interface INordevanMagnitude
    {
    }
}
