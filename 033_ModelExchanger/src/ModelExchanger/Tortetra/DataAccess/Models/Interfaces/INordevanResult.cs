namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    /// <summary>
    /// A result kept beside the model objects (NordevanModel.Results).
    /// </summary>
    public interface INordevanResult
    {
    }
}
