using System;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Implementation.Repositories;
using ModelExchanger.AnalysisDataModel.Integration.Bootstrapper;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.Excel.Conversion.Implementation;
using ModelExchanger.Tools.Excel;

namespace ModelExchanger.Excel.Integration.Bootstrapper
{
    /// <summary>
    /// Registers the SAF reader and writer, the SAF versions and the workbook access, with the model's own
    /// services they use.
    /// </summary>
    public sealed class ExcelModuleBootstrapper : BootstrapperAbstract
    {
        protected override void ModuleRegistrationsByConvention()
        {
            Register(registrationByConvention.GetAllRegistrationsByConvention(new[] { typeof(AnalysisDataModelBootstrapper).Assembly, typeof(ExcelModuleBootstrapper).Assembly }, IsService, null, false));
        }

        private static bool IsService(Type type) =>
            type.Namespace == typeof(AnalysisModelService).Namespace || type.Namespace == typeof(AnalysisModelRepository).Namespace ||
            type.Namespace == typeof(ExcelReader).Namespace || type.Namespace == typeof(ExcelWrapper).Namespace;
    }
}
