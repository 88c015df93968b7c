// Stand-in for Prism 4's UnityBootstrapper (Microsoft.Practices.Prism.UnityExtensions), which NuGet does not serve:
// it builds the Unity container, registers the Prism services, creates the shell and initializes the catalog's modules.
using System;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public abstract class UnityBootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected IUnityContainer Container { get; set; }

        protected DependencyObject Shell { get; set; }

        /// <summary>
        /// Logger, catalog, container, shell, then the modules, in this order.
        /// </summary>
        public void Run()
        {
            Logger = CreateLogger();
            ModuleCatalog = new ModuleCatalog();
            ConfigureModuleCatalog();
            Container = new UnityContainer();
            ConfigureContainer();
            Shell = CreateShell();
            if (Shell != null)
            {
                InitializeShell();
            }
            InitializeModules();
        }

        protected abstract ILoggerFacade CreateLogger();

        protected virtual void ConfigureModuleCatalog()
        {
        }

        /// <summary>
        /// Registers the logger, the catalog, and one event aggregator and region manager for all.
        /// </summary>
        private void ConfigureContainer()
        {
            Container.RegisterInstance(Logger);
            Container.RegisterInstance(ModuleCatalog);
            Container.RegisterSingleton<IEventAggregator, EventAggregator>();
            Container.RegisterSingleton<IRegionManager, RegionManager>();
            RegionManagerExtensions.ViewFactory = type => Container.Resolve(type);
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        /// <summary>
        /// Creates each catalog module through the container and initializes it.
        /// </summary>
        private void InitializeModules()
        {
            foreach (var info in ModuleCatalog.Modules)
            {
                var module = (IModule)Container.Resolve(Type.GetType(info.ModuleType, true));
                module.Initialize();
            }
        }
    }
}
