using DataModelConversion.ConversionUtils.NordevanData;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
	/// Adm delete model - same for export and import
	/// <br>Result of delete conversion process toward to TORTETRA</br>
	/// </summary>
    public class AdmDeleteModelResult
    {
        /// <summary>
        /// Starts as Pending until the delete process sets the final status.
        /// </summary>
        public AdmChangeStatus Status { get; set; } = AdmChangeStatus.Pending;

        /// <summary>
        /// Starts empty so elements that could not be deleted can be added directly.
        /// </summary>
        public NordevanDataServer NotDeletedElements { get; set; } = new NordevanDataServer();
    }
}
