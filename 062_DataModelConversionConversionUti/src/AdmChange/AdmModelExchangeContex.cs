using DataModelConversion.ConversionUtils.Utils;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Same for export and import
    /// </summary>
    public class AdmModelExchangeContex
    {
        /// <summary>
        /// May be null from the constructor; then built lazily on first access.
        /// </summary>
        private AdmChangeBase _admChangeBaseProxy;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmModelExchangeContex"/> class.
        /// </summary>
        public AdmModelExchangeContex(AdmChangeBase changebase)
        {
            this._admChangeBaseProxy = changebase;
        }

        public AdmModelExchangeContextData Data { get; set; }

        public AdmChangeBase AdmChangeBaseProxy
        {
	        get
	        {
		        // Null means a default base is created from the integration service's model
		        // service.
		        if (_admChangeBaseProxy == null)
		        {
			        var treeMaker = JalvaVexConversionIntegrationService.Instance().GetConversionService<DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils.INordevanModelService>();
			        this._admChangeBaseProxy = new AdmChangeBase(treeMaker);
		        }

		        return this._admChangeBaseProxy;
	        }
        }

        /// <summary>
        /// True by default; the preparator's deleteItems parameter has the same meaning.
        /// </summary>
        public bool DeleteElements { get; set; } = true;

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        public bool IsValid()
        {
            // Reading the proxy creates the base if needed, so this checks whether that creation
            // succeeded.
            return this.Data?.IsValid() == true && this.AdmChangeBaseProxy != null;
        }

		/// <summary>
		/// Determines whether the specified context is valid.
		/// </summary>
		public static bool IsValid(AdmModelExchangeContex context)
        {
            return context?.IsValid() == true;
        }
    }
}
