using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMapper;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.Conversion.Implementation;
using ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Infrastructure;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.Implementation.Configurations;
using SimpleInjector;

namespace ModelExchanger.Tortetra.Integration.Bootstrapper
{
    /// <summary>
    /// Registers the Nordevan module: the Nordevan runtime services (ModelExchanger.Tortetra.DataAccess.Implementation),
    /// the conversion between the Nordevan model and the analysis data model with its AutoMapper profiles
    /// (ModelExchanger.Tortetra.Conversion.Implementation) and the services of the analysis data model they use.
    /// BootstrapperOrchestrator finds it in this assembly.
    /// </summary>
    public sealed class NordevanModuleBootstrapper : BootstrapperAbstract
    {
        private static readonly Assembly DataAccessAssembly = typeof(NordevanObjectConfigurator).Assembly;
        private static readonly Assembly ConversionAssembly = typeof(NordevanExport).Assembly;

        protected override void ModuleRegistrationsByConvention()
        {
            // Converters and helpers that AutoMapper and the services take as classes are built by the container.
            container.Options.ResolveUnregisteredConcreteTypes = true;

            // The services of both implementation assemblies and of the analysis data model, each under the one
            // interface (of these assemblies, their contracts and the model's contracts) that it alone implements.
            var admAssembly = typeof(AnalysisModelService).Assembly;
            Register(registrationByConvention.GetAllRegistrationsByConvention(
                new[] { DataAccessAssembly, ConversionAssembly, typeof(INordevanObjectConfiguration).Assembly, typeof(INordevanExport).Assembly, admAssembly },
                type => type.Assembly == DataAccessAssembly || type.Assembly == ConversionAssembly || type.Namespace == typeof(AnalysisModelService).Namespace,
                new HashSet<Type>(admAssembly.GetExportedTypes().Where(x => x.IsInterface && x.Namespace != typeof(IAnalysisModelService).Namespace)),
                true));
        }

        protected override void ModuleManualRegistrations()
        {
            container.Collection.Register<INordevanObjectConfiguration>(DataAccessAssembly);
            container.Collection.Register<INordevanObjectTransformation>(DataAccessAssembly);
            container.Register(typeof(ITypeConverterWithReferenceGetter<,,>), ConversionAssembly);

            container.Register<GarveNor.Mappers.IObjectMapper, NordevanAutoMapperWrapper>(Lifestyle.Scoped);
            container.Register<IEdgeMappingService>(() => new EdgeMappingStrategyService(new EdgeMappingForLineService(), new EdgeMappingForCircle3PointsService(), new EdgeMappingDefaultService()));
            container.Register<ISectionCalculationService>(() => new SectionCalculationStrategyService(new SectionCalculationOnLineService(), new SectionCalculationOnCircleService()));

            // One mapper for the module: every profile of the conversion assembly, built with its services.
            var profileTypes = ConversionAssembly.GetTypes().Where(x => typeof(Profile).IsAssignableFrom(x) && !x.IsAbstract).ToArray();
            container.RegisterSingleton<IMapper>(() => new MapperConfiguration(configuration =>
            {
                configuration.ConstructServicesUsing(container.GetInstance);
                configuration.DisableConstructorMapping();
                foreach (Type profileType in profileTypes)
                {
                    configuration.AddProfile((Profile)container.GetInstance(profileType));
                }
            }).CreateMapper(container.GetInstance));
        }
    }
}
