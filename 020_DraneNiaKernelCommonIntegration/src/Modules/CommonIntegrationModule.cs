/*
 * Fills the IoC container that ProcessIntegratorServiceBase boots with the contracts it resolves:
 * the JSON makers, pipe server, logger facade, logger and condition worker. It also registers
 * general helpers for files, HTTP, callbacks, ports and processes. Generic contracts are mapped as
 * open generics, so any closed type resolves without its own registration. Some services use
 * RegisterSingletonLazy while most use RegisterType, and that choice decides whether repeated
 * resolves share an instance.
 */
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Extensions;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using DraneNia.Kernel.Common.Contracts.Http;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.AccessToken;
using DraneNia.Kernel.Common.Contracts.Files;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Contracts.ProcessHelp;
using DraneNia.Kernel.Common.Contracts.MathHelp;
using DraneNia.Kernel.Common.Contracts.Helpers;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Ports;
using DraneNia.Kernel.Common.Implementation.Communication;
using DraneNia.Kernel.Common.Implementation.Extensions;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Implementation.Http;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Implementation.AccessToken;
using DraneNia.Kernel.Common.Implementation.Files;
using DraneNia.Kernel.Common.Implementation.Json;
using DraneNia.Kernel.Common.Implementation.Logs;
using DraneNia.Kernel.Common.Implementation.ProcessHelp;
using DraneNia.Kernel.Common.Implementation.Helpers;
using DraneNia.Kernel.Common.Implementation.MathHelp;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Implementation.Ports;


#nullable disable

namespace DraneNia.Kernel.Common.Integration.Modules
{
    public class CommonIntegrationModule : IntegrationModuleBase
    {
        protected override void ModuleManualRegistrations()
        {
            // Open generic mapping: each IResolver<T> resolves to SimpleInjectorResolver<T>.
            IocContainer.RegisterSingletonLazy(typeof(IResolver<>),
                typeof(SimpleInjectorResolver<>));
            IocContainer.RegisterType<INumberParser, NumberParser>();
            IocContainer.RegisterType<ICallBackHolderAction, CallBackHolderAction>(); 
            IocContainer.RegisterType(typeof(ICallBackHolderActionParam<>),
                typeof(CallBackHolderActionParam<>));
            IocContainer.RegisterType(typeof(ICallBackHolderFuncParam<,>),
                typeof(CallBackHolderFuncParam<,>));
            IocContainer.RegisterType(typeof(ICallBackHolderActionParamParam<,>),
                typeof(CallBackHolderActionParamParam<,>));
            // Resolved once in the integrator's constructor, where it logs "Logging started" and
            // loop exceptions.
            IocContainer.RegisterType<ILoggerFacadeEasy, LoggerFacadeEasy>();
            // SetupLogging resolves this ILogger to attach its NLog forwarding action.
            IocContainer.RegisterSingletonLazy<ILogger, Logger>();
            IocContainer.RegisterSingletonLazy<IStringExtensions, StringExtensions>();
            // The integrator resolves IEasyJsonMaker<TInput> and IEasyJsonMaker<TOutput> in its
            // constructor, and any class type in WriteIoJson.
            IocContainer.RegisterSingletonLazy(typeof(IEasyJsonMaker<>),
                typeof(EasyJsonMaker<>));
            IocContainer.RegisterSingletonLazy<IPortService, PortService>();
            IocContainer.RegisterType<IJsonTextImprover, JsonTextImprover>();
            IocContainer.RegisterType<IFileWatcher, FileWatcher>();
            IocContainer.RegisterType(typeof(IJsonFileWatcher<>), typeof(JsonFileWatcher<>));
            IocContainer.RegisterType<IProcessActivityWatcher, ProcessActivityWatcher>();
            IocContainer.RegisterType(typeof(IJsonFileHandler<>), typeof(JsonFileHandler<>));
            IocContainer.RegisterType<IOneTimeRunner, OneTimeRunner>();
            IocContainer.RegisterType<IApplicationCallBacks, ApplicationCallBacks>();
            // Resolved both in the integrator's constructor and again inside Restart.
            IocContainer.RegisterType<IUntilConditionWorker, UntilConditionWorker>();
            IocContainer.RegisterType(typeof(IFileShareCommunicator<>), typeof(FileShareCommunicator<>));
            IocContainer.RegisterType<IAccessTokenService, AccessTokenService>();
            IocContainer.RegisterType<IHttpClientWrapper, HttpClientWrapper>();
            // Transient, so a Stop that resolves IPipeServer again gets a new server instead of
            // the disposed one.
            IocContainer.RegisterType<IPipeServer, PipeServer>();
            IocContainer.RegisterType<IPipeString, PipeString>();
            IocContainer.RegisterType<IPipeClient, PipeClient>();
            IocContainer.RegisterType<ICommunicatorCallBacks, CommunicatorCallBacks>();
            IocContainer.RegisterType<IProcessStarter, ProcessStarter>();
            IocContainer.RegisterType<IFileInfoService, FileInfoService>();
        }
    }
}
