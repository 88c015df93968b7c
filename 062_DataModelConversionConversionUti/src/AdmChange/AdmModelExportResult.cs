using DataModelConversion.ConversionUtils.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Result of conversion process toward to TORTETRA
    /// </summary>
    public class AdmModelExportResult : ExchangeResult
    {
        /// <summary>
        /// Null until set by the export.
        /// </summary>
        public MappingResultExportTortetraToNordevan Mapping { get; set; }
    }
}
