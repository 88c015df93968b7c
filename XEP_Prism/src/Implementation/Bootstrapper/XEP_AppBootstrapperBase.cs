using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using NorsaRio.Abstract.AppStart;
using PrideLor.Services;
using Unity;
using XEP_Prism.Extension;
using XEP_Prism.Module;

namespace XEP_Prism.Implementation.Bootstrapper
{
    /// <summary>
    /// Start-up of a program without a shell window: registers what reading the input needs,
    /// fills the module catalog, lets the program create its "shell", initializes the modules in
    /// catalog order and hands the modules their inputs.
    /// </summary>
    public abstract class XEP_AppBootstrapperBase
    {
        protected readonly IUnityContainer m_container;
        protected readonly IXEP_StartupArgsData m_startupData;
        protected readonly ILoggerFacade m_logger;
        protected readonly IXEP_DialogService m_dialogService;
        protected readonly string m_errorHelp;
        protected readonly IList<IModule> m_moduleCatalog = new List<IModule>();

        protected XEP_AppBootstrapperBase(IUnityContainer container, IXEP_StartupArgsData startupData,
            ILoggerFacade logger, IXEP_DialogService dialogService, string errorHelp)
        {
            m_container = container;
            m_startupData = startupData;
            m_logger = logger;
            m_dialogService = dialogService;
            m_errorHelp = errorHelp;
        }

        public void BootStrap()
        {
            m_logger.Log(m_errorHelp, "BootStrap call !");
            Register4InputReading();
            ConfigureModuleCatalog();
            CreateShell();
            foreach (var module in m_moduleCatalog)
            {
                module.Initialize();
            }
            PrepareModuleInputs();
        }

        /// <summary>
        /// Resolves from the container; a failed resolve is told to the user and shuts down.
        /// </summary>
        public T GetProxy<T>()
        {
            var instance = m_container.Resolve<T>();
            if (instance == null)
            {
                m_dialogService.ShowException(typeof(T).Name + " could not be created.", OBVOLOR_eDialogImage.Error);
                ShutDown();
            }
            return instance;
        }

        /// <summary>
        /// Registers the logger, the dialog service, the start-up data and the resolvers.
        /// </summary>
        protected virtual void Register4InputReading()
        {
            m_container.RegisterInstance(m_logger);
            m_container.RegisterInstance(m_dialogService);
            m_container.RegisterInstance(m_startupData);
            XEP_PrismModule.RegistrResolvers(m_container);
        }

        protected abstract void ConfigureModuleCatalog();

        protected abstract void CreateShell();

        protected abstract void ShutDown();

        protected virtual void PrepareModuleInputs()
        {
        }
    }
}
