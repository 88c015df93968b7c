

/*
 * Contract that derives a 2D member's name from a key string.
 */
namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface IMember2DNameExtractionService
    {
        string ExtractMember2DName(string key);
    }
}
