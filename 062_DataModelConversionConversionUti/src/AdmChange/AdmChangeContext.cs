using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.NordevanData;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Adm change context - same for export and import
    /// </summary>
    public class AdmChangeContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdmChangeContext"/> class.
        /// </summary>
        /// <param name="exchangeContextData">The exchange context data.</param>
        public AdmChangeContext(AdmModelExchangeContextData exchangeContextData)
        {
            // The context data must be non-null and valid, otherwise construction throws.
            this.ExchangeContextData = Guard.IsNotNull(exchangeContextData, nameof(exchangeContextData));
            Guard.IsTrue<System.ArgumentException>(this.ExchangeContextData.IsValid(), nameof(exchangeContextData));
        }

        /// <summary>
        /// Gets the nordevan data server repository.
        /// </summary>
        public NordevanDataServerRepository NordevanDataServerRepository { get; set; }

        /// <summary>
        /// Gets the layer repository.
        /// </summary>
        public NordevanLayerRepository LayerRepository { get; set; }

        /// <summary>
        /// Gets the exchange context data.
        /// </summary>
        public AdmModelExchangeContextData ExchangeContextData { get; }

        /// <summary>
        /// Determines whether this instance is context valid.
        /// </summary>
        public bool IsContextValid()
        {
            // Both repositories are settable and may still be unset after construction, so they
            // are checked here.
            return this.NordevanDataServerRepository != null && this.LayerRepository != null && this.ExchangeContextData.IsValid();
        }
    }
}
