using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Implementation.Logs;
using DraneNia.Kernel.MvvmCross.Implementation.Integration;
using GarveNor.CodeContracts;
using MvvmCross.IoC;
using NLog;

namespace DraneNia.Kernel.MvvmCross.Implementation.Application
{
    /// <summary>
    /// The two containers of a tool: the business container (model exchanger and kernel services) and the
    /// MvvmCross container (the tool's view models and services), which reaches the first through IIocAdapter.
    /// </summary>
    public interface IMvvmCrossCoreApplication
    {
        IInversionOfControlResolver ContainerBusiness { get; }

        LoggerForNLog Logger { get; }

        /// <summary>
        /// Adds the module to the business container, once per module.
        /// </summary>
        void BoostrappBusiness<TModule>() where TModule : IntegrationModuleBase, new();

        /// <summary>
        /// Registers the module in the MvvmCross container.
        /// </summary>
        void BoostrappMvvmCross<TModule>(IMvxIoCProvider ioCProvider) where TModule : IntegrationModuleBase, new();

        string ReadInputFilePathJson(string[] args);

        TData ReadInputFile<TData>(string inputFileJsonPath) where TData : class, new();
    }

    public sealed class MvvmCrossCoreApplication : IMvvmCrossCoreApplication
    {
        private static readonly MvvmCrossCoreApplication SingleInstance = new MvvmCrossCoreApplication();
        private readonly ConsoleAppBase consoleApp = new ConsoleAppBase();
        private readonly IInversionOfControlContainer business = IocContainerCreator.CreateSimpleInjectorWrapper();
        private LoggerForNLog logger;

        private MvvmCrossCoreApplication()
        {
        }

        /// <summary>
        /// One per process, shared by the WPF start-up and the MvvmCross application.
        /// </summary>
        public static IMvvmCrossCoreApplication Instance() => SingleInstance;

        public IInversionOfControlResolver ContainerBusiness => business;

        public LoggerForNLog Logger => logger ?? (logger = new LoggerForNLog(LogManager.GetLogger(nameof(LoggerForNLog))));

        public void BoostrappBusiness<TModule>() where TModule : IntegrationModuleBase, new()
        {
            lock (business)
            {
                if (business.IsModuleRegistered(typeof(TModule))) return;
                new TModule().Initialize(business);
                business.AddModuleRegistration(typeof(TModule));
            }
        }

        public void BoostrappMvvmCross<TModule>(IMvxIoCProvider ioCProvider) where TModule : IntegrationModuleBase, new()
        {
            Guard.IsNotNull(ioCProvider, nameof(ioCProvider));
            ioCProvider.RegisterSingleton<IInversionOfControlResolver>(business);
            new TModule().Initialize(new MvxIocContainer(ioCProvider));
        }

        public string ReadInputFilePathJson(string[] args) => consoleApp.ReadInputFilePathJson(args);

        public TData ReadInputFile<TData>(string inputFileJsonPath) where TData : class, new() => consoleApp.ReadInputFile<TData>(inputFileJsonPath);
    }
}
