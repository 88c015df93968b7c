/*
 * An entry point that takes an untyped selection pointer, reinterprets it as an item map and runs
 * the exchange with the given configuration and data server.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Export;

namespace DataModelConversion
{
    public partial class TortetraToNordevanExchange
    {
        // Constructors
        #region Constructors

        //---------------------------------------------------------------------------------------
        public TortetraToNordevanExchange()
        { }
        //---------------------------------------------------------------------------------------
        #endregion //Constructors

        // Methods
        #region Methods

        //---------------------------------------------------------------------------------------
        public static unsafe AdmModelExportResult ExchangeDsMap(
			ExportConfigurationTortetraToNordevan exportConfiguration,
			void* dataServer,
			void* selection)
		{
			AdmModelExportResult result;
			// The cast is unchecked, so the caller must pass a pointer to an sDsItemMap.
			DataModelConversionNative.sDsItemMap* selectionStruct = (DataModelConversionNative.sDsItemMap*)selection;
			// Passes 0 as the third argument to ExchangeInternal alongside the typed selection.
			result = ExchangeInternal(exportConfiguration, dataServer, 0, selectionStruct);
			return result;
		}
		//---------------------------------------------------------------------------------------
		#endregion //Methods
	}
}
