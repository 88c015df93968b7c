using DataModelDataAccess;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Result of update model from NORDEVAN - same for export and update
    /// <br>Result of conversion process toward to TORTETRA</br>
    /// </summary>
    public class AdmModelUpdateResult
    {
        public AdmChangeStatus Status { get; set; } = AdmChangeStatus.Pending;

        public AdmModelExchangeInformation ExchangeInformation { get; set; } = new AdmModelExchangeInformation();

        /// <summary>
        /// Starts as an empty model collecting elements left out of the update.
        /// </summary>
        public NordevanModel Ingnored { get; set; } = new NordevanModel();
    }
}
