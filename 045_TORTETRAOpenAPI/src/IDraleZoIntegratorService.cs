using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;

namespace TORTETRA.OpenAPI
{
    /// <summary>
    /// The model file conversions that work without the application: SAF workbook and ADM JSON to and from
    /// the analysis model.
    /// </summary>
    public interface IDraleZoIntegratorService
    {
        IExcelToCoreFileService GetExcelToCoreFileService();

        ICoreToExcelFileService GetCoreToExcelFileService();

        ICoreToJsonFileService GetCoreToJsonFileService();

        IJsonToCoreFileService GetJsonToCoreFileService();

        T GetConversionService<T>() where T : class;
    }
}
