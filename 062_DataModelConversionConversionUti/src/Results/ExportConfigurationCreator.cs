/*
 * Attaches an export setting to a Tortetra-to-NORDEVAN export configuration, but only when the
 * configuration has loads for export and the setting carries results.
 */
using DataModelConversion.ConversionUtils.Extensions;
using DataModelConversion.ConversionUtils.Export;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DataModelConversion.ConversionUtils.Results
{
	public class ExportConfigurationCreator
	{
		public void ModifyExportConfigurationForExportSetting(ExportConfigurationTortetraToNordevan exportConfig,
			ExportSetting exportSetting)
		{
			// A null configuration, null loads, null setting or null results leaves the
			// configuration unchanged.
			if (exportConfig?.LoadsForExport == null || exportSetting?.Results == null)
			{
				return;
			}

			exportConfig.ExportSetting = exportSetting;
		}
	}
}
