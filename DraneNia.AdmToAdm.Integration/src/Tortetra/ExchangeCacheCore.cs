using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.AdmToAdm.Integration.Tortetra
{
    /// <summary>
    /// The analysis models that the hub hands to the main program, as ADM JSON files.
    /// </summary>
    public sealed class ExchangeCacheCore
    {
        public ExchangeCoreResult ReadJson(string fileName)
        {
            return JalvaVexConversionIntegrationService.Instance().GetConversionService<IJsonToCoreFileService>().ReadJson(fileName);
        }
    }
}
