using System;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Implementation.Repositories;
using ModelExchanger.AnalysisDataModel.Services;

namespace ModelExchanger.AnalysisDataModel.Integration.Bootstrapper
{
    /// <summary>
    /// Registers the services of the analysis data model (IAnalysisModelService, IAnalysisModelRepository);
    /// BootstrapperOrchestrator finds it in this assembly. The model objects themselves are no services.
    /// </summary>
    public sealed class AnalysisDataModelBootstrapper : BootstrapperAbstract
    {
        protected override void ModuleRegistrationsByConvention()
        {
            Func<Type, bool> isService = type => type.Namespace == typeof(AnalysisModelService).Namespace || type.Namespace == typeof(AnalysisModelRepository).Namespace;
            Register(registrationByConvention.GetAllRegistrationsByConvention(new[] { typeof(AnalysisDataModelBootstrapper).Assembly }, isService, null, false));
        }
    }
}
