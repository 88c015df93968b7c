namespace DraneNia.JalvaVex.Conversion.Contracts.Infrastructure
{
    /// <summary>
    /// Marks a conversion service that the integration service hands out by its contract.
    /// </summary>
    public interface IJalvaVexService
    {
    }
}
