using System;
using GarveNor.IOC;
using Json.Integration.Bootstrapper;
using ModelExchanger.AnalysisDataModel.Integration.Bootstrapper;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.BimPlus.Client.Implementation;
using ModelExchanger.BimPlus.Conversion.Implementation;
using ModelExchanger.Json.Conversion.Implementation;

namespace ModelExchanger.BimPlus.Integration.Bootstrapper
{
    /// <summary>
    /// Registers the BIM+ client and the export and import of the analysis model through it, with the JSON
    /// form and the model's services they use.
    /// </summary>
    public sealed class BimPlusModuleBootstrapper : BootstrapperAbstract
    {
        protected override void ModuleRegistrationsByConvention()
        {
            Register(registrationByConvention.GetAllRegistrationsByConvention(new[] { typeof(AnalysisDataModelBootstrapper).Assembly, typeof(JsonModuleBootstrapper).Assembly, typeof(BimPlusModuleBootstrapper).Assembly }, IsService, null, false));
        }

        private static bool IsService(Type type) =>
            type.Namespace == typeof(AnalysisModelService).Namespace || type.Namespace == typeof(ModelExchanger.AnalysisDataModel.Implementation.Repositories.AnalysisModelRepository).Namespace ||
            type.Namespace == typeof(JsonImportService).Namespace ||
            type.Namespace == typeof(BimPlusClient).Namespace || type.Namespace == typeof(BimPlusExportService).Namespace;
    }
}
