/*
 * Registers the services that JSON import and export need in the container by convention. It scans
 * the analysis data model's assembly and this one, keeping the types in the namespace of
 * AnalysisModelService, of AnalysisModelRepository or of JsonImportService. The import service
 * thereby gets the model service and reference fixer it takes in its constructor.
 */
using System;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Integration.Bootstrapper;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.Json.Conversion.Implementation;

namespace Json.Integration.Bootstrapper
{
    /// <summary>
    /// Registers the JSON import and export of the analysis model, with the model's own services they use.
    /// </summary>
    public sealed class JsonModuleBootstrapper : BootstrapperAbstract
    {
        protected override void ModuleRegistrationsByConvention()
        {
            Register(registrationByConvention.GetAllRegistrationsByConvention(new[] { typeof(AnalysisDataModelBootstrapper).Assembly, typeof(JsonModuleBootstrapper).Assembly},
                IsService, null, false));
        }

        /// <summary>
        /// The namespace test is exact equality, so types in sub-namespaces of these are not
        /// registered.
        /// </summary>
        private static bool IsService(Type type) =>
            type.Namespace == typeof(AnalysisModelService).Namespace || type.Namespace == typeof(ModelExchanger.AnalysisDataModel.Implementation.Repositories.AnalysisModelRepository).Namespace ||
            type.Namespace == typeof(JsonImportService).Namespace;
    }
}
