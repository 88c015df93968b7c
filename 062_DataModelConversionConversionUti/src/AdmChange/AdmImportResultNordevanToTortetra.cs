using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Result of conversion process toward to Tortetra
    /// </summary>
    public class AdmImportResultNordevanToTortetra : ExchangeResult
    {
        /// <summary>
        /// Null until set by the import.
        /// </summary>
        public AdmModelCreateResult CreateResult { get; set; }
    }
}
