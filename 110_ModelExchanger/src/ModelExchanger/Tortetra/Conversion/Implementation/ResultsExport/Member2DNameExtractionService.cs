/*
 * Takes the key up to its last slash and trims it, so "S1 /3" gives "S1"; a key with no slash
 * throws.
 */
namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class Member2DNameExtractionService : IMember2DNameExtractionService
    {
        public string ExtractMember2DName(string key) => key.Substring(0, key.LastIndexOf('/')).Trim();
    }
}
