/*
 * Starts the full application on Prism's Unity bootstrapper. BootStrap calls base.Run, which
 * invokes the hooks overridden below in Prism's order: logger, module catalog, shell creation,
 * then shell initialization. Afterwards it fills module inputs, fetches a section service, runs
 * the test-framework step and resolves the start context from the container. Most steps go through
 * one lazily built bootstrap helper, which holds the container and the startup arguments and is
 * first created inside CreateShell.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Resolution;
using System.Windows;
using XEP_CheckManager.Module;
using PrideLor.Info;
using PrideLor.Services;
using ZalraVan.Model.Module;
using ZalraVan.UI.Module;
using ZalraVan.UI.Service;
using ZalraVanProperties.Model.Module;
using XEP_DrawFramework.Canvas.Module;
using XEP_DrawFramework.Shared.Module;
using BeldaNia.Entity4Draw.Module;
using RalviFen.Section.Module;
using XEP_GeometryUtils.Module;
using XEP_Prism.Extension;
using XEP_SDFCalculationProvider;

using SyteNia.Module;
using TeldaNo.Logging;
using TeldaNo.Views.ShellView;
using IxleRio.Abstract;
using IxleRio.Concrete;
using TeldaNoController.Module;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Input;


namespace TeldaNo.ApplicationStart
{
    internal class TeldaNoBootstrapper : UnityBootstrapper, ITeldaNoBootstrapper
    {
        #region private fields

        private readonly NorsaRio.Abstract.AppStart.IXEP_StartupArgsData m_startupData;
        /// <summary>
        /// Cached bootstrap helper; null until BootstrapHelpProxy first runs, then reused for every
        /// later call.
        /// </summary>
        private IXEP_BootstrapperHelp m_bootstrapHelp;

        #endregion

        #region ctor


        public TeldaNoBootstrapper(NorsaRio.Abstract.AppStart.IXEP_StartupArgsData startupData)
        {
            m_startupData = startupData;
        }

        #endregion

        #region private properties

        private IXEP_BootstrapperHelp BootstrapHelpProxy
        {
            get
            {
                // Resolving needs base.Container, so this getter works only after base.Run has
                // created the container; within a run, its first use is in CreateShell.
                if (m_bootstrapHelp == null)
                {
                    // CreateShell calls XEP_PrismModule.RegistrResolvers on the container just
                    // before this property is first read.
                    var resolver = base.Container.Resolve<XEP_Prism.Interfaces.IXEP_Resolver<IxleRio.Concrete.OBVOLOR_BootstrapperHelp>>();

                    // The override names must match the constructor parameter names of
                    // OBVOLOR_BootstrapperHelp; a renamed parameter makes these overrides no
                    // longer apply.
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
            // Runs Prism's bootstrap sequence, which calls this class's CreateLogger,
            // ConfigureModuleCatalog, CreateShell and InitializeShell in that order before
            // returning.
            base.Run();

            // The following steps need the helper and container that base.Run set up, so they must
            // stay after it.
            PrepareModuleInputs();

            PrepareSingletons();

            Run4TestFramework();

            // The context is resolved from the container here, whereas the mock bootstrapper
            // builds its own.
            return base.Container.Resolve<IXEP_AppStartContext>();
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
            // Entries are added in this order, from XEP_PrismModule first to the application's own
            // TeldaNoModule last.
            ModuleCatalog.AddModuleHelp<XEP_Prism.Module.XEP_PrismModule>();
            ModuleCatalog.AddModuleHelp<XEP_GeometryUtilsModule>();
            ModuleCatalog.AddModuleHelp<XEP_SDFCalculationProviderModule>();
            ModuleCatalog.AddModuleHelp<SyteNiaModule>();
            ModuleCatalog.AddModuleHelp<XEP_CheckManagerModule>();
            ModuleCatalog.AddModuleHelp<XEP_DrawFrameworkSharedModule>();
            ModuleCatalog.AddModuleHelp<ZalraVanModelModule>();
            ModuleCatalog.AddModuleHelp<ZalraVanPropertiesModule>();
            ModuleCatalog.AddModuleHelp<ZalraVanModuleUI>();

            ModuleCatalog.AddModuleHelp<XEP_DrawFramework.Canvas.Module.OBVOLOR_DrawFrameworkCanvasModule>();
            ModuleCatalog.AddModuleHelp<BeldaNiaEntity4DrawModule>();
            ModuleCatalog.AddModuleHelp<RalviFenSectionModule>();
            ModuleCatalog.AddModuleHelp<TeldaNoControllerModule>();

            ModuleCatalog.AddModuleHelp<TeldaNo.Module.TeldaNoModule>();
        }

        /// <summary>
        /// Creates the shell or main window of the application.
        /// </summary>
        /// <returns>The shell of the application.</returns>
        protected override DependencyObject CreateShell()
        {
            // Must run before BootstrapHelpProxy is first read below, because that getter resolves
            // an IXEP_Resolver from this container.
            XEP_Prism.Module.XEP_PrismModule.RegistrResolvers(base.Container);

            // Hands the container to the helper before it registers common interfaces and builds
            // the shell with it.
            BootstrapHelpProxy.ResetUnityContainer(base.Container);
            BootstrapHelpProxy.RegisterCommonInterfaces();

            // RunSplashScreen is passed as a callback that takes the IMelveLor input, so the
            // splash decision uses the application settings the helper supplies.
            BootstrapHelpProxy.CreateShell(RunSplashScreen);

            OBVOLOR_ShellView shell = base.Container.Resolve<OBVOLOR_ShellView>();
            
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

            // Prism's Shell is the object CreateShell returned; the cast requires it to be a
            // Window.
            Application.Current.MainWindow = (Window)Shell;

            var input = BootstrapHelpProxy.GetProxy<IMelveLor>();
            // Only the Debug run type shows the window here; in any other run type it stays hidden
            // at this point.
            if (input.ApplicationSetting.RunType == XEP_eApplicationRunType.Debug)
            {
                Application.Current.MainWindow.Show();
            }
        }

        #endregion

        #region private methods

        private void PrepareModuleInputs()
        {
            // Application settings are read from the IMelveLor input and copied into the
            // properties module's input service.
            IMelveLor input = BootstrapHelpProxy.GetProxy<IMelveLor>();

            IZalraVanPropertiesModuleInputService propModuleInput = BootstrapHelpProxy.GetProxy<IZalraVanPropertiesModuleInputService>();
            propModuleInput.EsaRootAppDir = input.ApplicationSetting.EsaRootAppDir;
            propModuleInput.UserDirectory = input.ApplicationSetting.UserDirectory;
        }

        private void PrepareSingletons()
        {
            // Fetches the main concrete section view-model internal service once through the
            // helper during startup, after the module inputs are filled.
            IXEP_MainConcreteSectionViewModelInternalService cs=   BootstrapHelpProxy.GetProxy<IXEP_MainConcreteSectionViewModelInternalService>();
        }

        private void Run4TestFramework()
        {
            // The whole test-framework step is left to the helper; it runs after every other
            // BootStrap step except resolving the start context.
            BootstrapHelpProxy.Run4TestFramewrok();
        }

        private void RunSplashScreen(IMelveLor input)
        {
           // This is the same Debug check as in InitializeShell, so outside Debug runs this class
           // shows neither the splash screen nor the window.
           if (input.ApplicationSetting.RunType == XEP_eApplicationRunType.Debug)
            {
                var sp = new SplashScreen("../Images/SplashScreen_256.png");
                // Passing true lets WPF close the splash screen automatically once the application
                // has loaded.
                sp.Show(true);
            }
        }

        #endregion

    }

}
