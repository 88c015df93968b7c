using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using ModelExchanger.Tortetra.Conversion.Implementation.ImportExportUtils;
using ModelExchanger.Tortetra.DataAccess.Implementation.Json;

namespace DraneNia.JalvaVex.Conversion.Contracts.Integration
{
    /// <summary>
    /// The conversion services of the main program (Nordevan, analysis model, SAF and JSON files), from one
    /// container that is built on first use.
    /// </summary>
    public interface IJalvaVexConversionIntegrationService
    {
        TService GetConversionService<TService>() where TService : class;

        INordevanInternalNodesHelper GetServiceNordevanInternalNodesHelper();

        NordevanModelJsonService GetNordevanModelJsonService();

        IExcelToCoreFileService GetExcelToCoreFileService();

        ICoreToExcelFileService GetCoreToExcelFileService();

        ICoreToJsonFileService GetCoreToJsonFileService();
    }
}
