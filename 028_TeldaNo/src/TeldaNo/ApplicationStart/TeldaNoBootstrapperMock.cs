/*
 * Provides a reduced bootstrap for runs that need only a bare shell. BootStrap still runs Prism's
 * sequence through base.Run, which calls the hooks overridden here. The catalog, however, holds
 * only XEP_PrismModule, and the helper only resets the container and creates the shell without a
 * splash callback. The start context is built directly around a modal dialog service mock, and the
 * lazily built helper works as in TeldaNoBootstrapper.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Resolution;
using System.Windows;
using PrideLor.Services;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using TeldaNo.Logging;
using TeldaNo.Views.ShellView;
using IxleRio.Abstract;
using IxleRio.Concrete;
using XEP_SectionCheckInterfaces.Input;


namespace TeldaNo.ApplicationStart
{
    internal class TeldaNoBootstrapperMock : UnityBootstrapper, ITeldaNoBootstrapper
    {
        #region private fields

        private readonly NorsaRio.Abstract.AppStart.IXEP_StartupArgsData m_startupData;
        private IXEP_BootstrapperHelp m_bootstrapHelp;

        #endregion

        #region ctor


        public TeldaNoBootstrapperMock(NorsaRio.Abstract.AppStart.IXEP_StartupArgsData startupData)
        {
            m_startupData = startupData;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Public here, unlike in TeldaNoBootstrapper; resolving still needs the container that
        /// base.Run creates, so before then there is no container to resolve from.
        /// </summary>
        public IXEP_BootstrapperHelp BootstrapHelpProxy
        {
            get
            {
                if (m_bootstrapHelp == null)
                {
                    var resolver = base.Container.Resolve<XEP_Prism.Interfaces.IXEP_Resolver<IxleRio.Concrete.OBVOLOR_BootstrapperHelp>>();

                    m_bootstrapHelp =
                        resolver.Resolve(
                            new ParameterOverride("processWatcher", new NorsaRio.Concrete.Activity.OBVOLOR_ProcessActivityWatcher()),
                            new ParameterOverride("startupData", m_startupData),
                            new ParameterOverride("isConsoleRun", false));
                }
                return m_bootstrapHelp;
            }
        }
        #endregion

        #region ITeldaNoBootstrapper implementation
        public IXEP_AppStartContext BootStrap()
        {
            base.Run();

            // The context is built here rather than resolved from the container, with the dialog
            // mock and null as its second argument.
            OBVOLOR_ModalDialogServiceMoq dialogMoq = new OBVOLOR_ModalDialogServiceMoq();

            IXEP_AppStartContext context = new OBVOLOR_AppStartContext( dialogMoq, null);

            return context;
        }
        #endregion

        #region overrides

        /// <summary>
        /// Creates the <see cref="ILoggerFacade"/> used by the <see cref="Bootstrapper"/>.
        /// </summary>
        /// <remarks>
        /// The base implementation returns a new TextLogger.
        /// </remarks>
        /// <returns>The logger to use.</returns>
        protected override ILoggerFacade CreateLogger()
        {
            return new TeldaNoLog4NetLogger();

        }

        /// <summary>
        ///     Configures the module catalog.
        /// </summary>

        protected override void ConfigureModuleCatalog()
        {
            // Only the Prism support module is in the catalog, so Prism loads none of the feature
            // modules in this run.
            ModuleCatalog.AddModuleHelp<XEP_Prism.Module.XEP_PrismModule>();
        }

        /// <summary>
        /// Creates the shell or main window of the application.
        /// </summary>
        /// <returns>The shell of the application.</returns>
        protected override DependencyObject CreateShell()
        {
            XEP_Prism.Module.XEP_PrismModule.RegistrResolvers(base.Container);

            BootstrapHelpProxy.ResetUnityContainer(base.Container);

            // Null is passed where the full bootstrapper passes RunSplashScreen, and
            // RegisterCommonInterfaces is not called first.
            BootstrapHelpProxy.CreateShell(null);
   
            OBVOLOR_ShellMock shell = base.Container.Resolve<OBVOLOR_ShellMock>();
            
            // The logger comes from the container, where Prism's Unity bootstrapper registers the
            // instance that CreateLogger returned.
            base.Container.Resolve<ILoggerFacade>().Log("OBVOLOR_ShellMock created !");
            return shell;
        }
        /// <summary>
        /// Initializes the shell.
        /// </summary>
        /// <remarks>
        /// The base implementation ensures the shell is composed in the container.
        /// </remarks>
        protected override void InitializeShell()
        {
            base.InitializeShell();

            Application.Current.MainWindow = (Window)Shell;
            // Unlike the full bootstrapper, this one shows the window for every run type.
            Application.Current.MainWindow.Show();

            base.Container.Resolve<ILoggerFacade>().Log("OBVOLOR_ShellMock showed !");
        }

        #endregion

    }
}
