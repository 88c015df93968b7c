/*
 * Drives application start and reload against a Unity container. It reads the XML settings file
 * named by the startup data into the input service, registers this module's services and the other
 * modules' types, and then calls the service bootstrapper. CreateShell is the full start path,
 * ReloadEmd repeats only settings reading, reload registration and bootstrapping, and
 * Run4TestFramewrok handles the unit-test run type. All resolutions go through GetProxy, and a
 * failed settings read or write shows an error dialog and calls ShutDown.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using Unity;
using Unity.Lifetime;
using XEP_CheckSelector.Module;
using PrideLor.Info;
using PrideLor.Infrastructure;
using PrideLor.Services;
using NorsaRio.Abstract.Activity;
using NorsaRio.Abstract.AppStart;
using NorsaRio.Abstract.ThreadHelp;
using NorsaRio.Concrete.ThreadHelp;
using XEP_Prism.Extension;
using IxleRio.Abstract;
using IxleRio.Module;
using XEP_SectionCheckEsaCommunication.Module;
using MelveLor.Module;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckServices.Module;
using XEP_UserInfoManager.Module;
using JalteRex.Infrastructure;
using IxleRio.ResTrans;

namespace IxleRio.Concrete
{
    public class OBVOLOR_BootstrapperHelp : IXEP_BootstrapperHelp, IXEP_BootstrapperBase, IXEP_BootstrapperReloadHelp
    {
        private readonly string m_errorHelp;
        private readonly ILoggerFacade m_logger;
        private readonly IXEP_ProcessActivityWatcher m_processWatcher;

        /// <summary>
        /// ResetUnityContainer can swap the container later; registrations and resolutions after
        /// that use whichever container is current.
        /// </summary>
        public OBVOLOR_BootstrapperHelp(ILoggerFacade logger, IXEP_ProcessActivityWatcher processWatcher, IXEP_StartupArgsData startupData, IUnityContainer container, bool isConsoleRun)
        {
            m_logger = logger;
            m_processWatcher = processWatcher;
            Ioc = container;
            StartupData = startupData;
            IsConsoleRun = isConsoleRun;
            m_errorHelp = typeof(OBVOLOR_BootstrapperHelp).Name;
        }
        #region private

        private bool IsConsoleRun { get; set; }

        private IUnityContainer Ioc { get; set; }

        #endregion private

        #region IXEP_BootstrapperHelp

        public IXEP_StartupArgsData StartupData { get; private set; }

        public void ResetUnityContainer(IUnityContainer container)
        {
            Ioc = container;
        }

        public void RegisterCommonInterfaces()
        {
            Ioc.RegisterType<IXEP_OtherThreadRunner, OBVOLOR_OtherThreadRunner>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Resolves through the current container. A null result shows a termination dialog and
        /// requests shutdown, and that null is still returned.
        /// </summary>
        public T GetProxy<T>()
        {
            var instance = Ioc.Resolve<T>();
            if (instance == null)
            {
                OBVOLOR_CommonLibFactory.CreateDialogService().ShowException(Language.AppWillBeTerminated, OBVOLOR_eDialogImage.Error);
                ShutDown();
            }
            return instance;
        }

        /// <summary>
        /// MelveLor types are registered first so IMelveLor can be resolved. Settings are read
        /// before registration because the run type and pre-start flag choose the dialog service
        /// and decide the splash screen. BootStrap runs last, on a fully registered container.
        /// </summary>
        public void CreateShell(Action<IMelveLor> runSplashScreen)
        {
            m_logger.Log(m_errorHelp, "CreateShell call !");
            var inputModule = GetProxy<MelveLorModule>();
            inputModule.InitializeOnlyTypes();
            var input = GetProxy<IMelveLor>();
            ReadInputXml(input);
            // A null callback skips the splash screen, and so does a pre-start run, checked
            // against the settings just read.
            if (runSplashScreen != null)
            {
                if (!input.ApplicationSetting.IsApplicationPreStart)
                {
                    runSplashScreen(input);
                }
            }
            Registr4Application(input);
            WatchEsaRun(input);
            InitProtection();
            m_logger.Log(m_errorHelp, "IXEP_ServiceBootstrapper::BootStrap call !");
            GetProxy<IXEP_ServiceBootstrapper>()
                .BootStrap();
        }

        /// <summary>
        /// Acts only for the unit-test run type: it reads the unit-test settings, runs every
        /// gesture, writes the input back to AppXmlSettingPath and shuts down. Any other run type
        /// does nothing.
        /// </summary>
        public void Run4TestFramewrok()
        {
            var input = GetProxy<IMelveLor>();
            if (input.ApplicationSetting.RunType == XEP_eApplicationRunType.eUnitTest)
            {
                ReadUnitTestSetting(input);
                input.UnitTestSetting.RunAllGestrures();
                WriteInputXml();
                ShutDown();
            }
        }

        /// <summary>
        /// Rereads the settings file and repeats only the reload registration before bootstrapping
        /// again, so module types set up by CreateShell are not initialised again. The callback, if
        /// not null, fires only after BootStrap returns.
        /// </summary>
        public void ReloadEmd(Action reloadEvent)
        {
            var input = GetProxy<IMelveLor>();
            ReadInputXml(input);
            Register4Reload(input);
            m_logger.Log(m_errorHelp, "IXEP_ServiceBootstrapper BootStrap call !");
            GetProxy<IXEP_ServiceBootstrapper>()
                .BootStrap();
            m_logger.Log(m_errorHelp, "IXEP_ServiceBootstrapper BootStrap success !");
            if (reloadEvent != null)
            {
                reloadEvent();
            }
        }

        #endregion IXEP_BootstrapperHelp

        #region IXEP_BootstrapperBase

        private void WriteInputXml()
        {
            if (!GetProxy<IMelveLor>().WriteXmlInputFile(StartupData.AppXmlSettingPath))
            {
                OBVOLOR_CommonLibFactory.CreateDialogService().ShowException(Language.AppWillBeTerminated, OBVOLOR_eDialogImage.Error);
                ShutDown();
            }
        }

        /// <summary>
        /// Reads AppXmlSettingPath into the given input. After a failed read the logging below
        /// still runs, because ShutDown returns to its caller.
        /// </summary>
        private void ReadInputXml(IMelveLor input)
        {
            m_logger.Log(m_errorHelp, "ReadInputXml call !");
            if (!input.ReadXmlInputFile(StartupData.AppXmlSettingPath))
            {
                OBVOLOR_CommonLibFactory.CreateDialogService().ShowException(Language.AppWillBeTerminated, OBVOLOR_eDialogImage.Error);
                ShutDown();
            }
            m_logger.Log(m_errorHelp, "Beam dir: " + input.EmdInputSetting.BeamPath +
                                   " ,Section ID: " + input.EmdInputSetting.SectionID +
                                   " ,Beam ID: " + input.EmdInputSetting.BeamID);
            m_logger.Log(String.Format(m_errorHelp+" -> StartedAsChild = {0}", input.ApplicationSetting.StartedAsChild));
        }

        private void ReadUnitTestSetting(IMelveLor input)
        {
            if (!input.ReadUnitTestSetting(StartupData.AppXmlSettingPath))
            {
                OBVOLOR_CommonLibFactory.CreateDialogService().ShowException(Language.AppWillBeTerminated, OBVOLOR_eDialogImage.Error);
                ShutDown();
            }
        }

        /// <summary>
        /// Does the reload registration first, so the dialog service, app info and startup data are
        /// in the container. Then it initialises module types in a fixed order.
        /// </summary>
        private void Registr4Application(IMelveLor input)
        {
            Register4Reload(input);

            m_logger.Log(m_errorHelp, "Registr4Application call !");

            //usermanager must be first
            var userInfoModul = GetProxy<XEP_UserInfoManagerModule>();
            userInfoModul.InitializeOnlyTypes();

            var checkSelectorModule = GetProxy<XEP_CheckSelectorModule>();
            checkSelectorModule.InitializeOnlyTypes();

            var sectionCheckServiceModule = GetProxy<XEP_SectionCheckServiceModule>();
            sectionCheckServiceModule.InitializeOnlyTypes();

            var generalCalcSetting = GetProxy<IXEP_SDFCalcGeneralSettings>();
            // The ESA language from settings is set on the resolved general calculation settings.
            // It lasts only while the container hands out that same instance.
            generalCalcSetting.LangCode = input.ApplicationSetting.EsaLang;

            var esaCommunicationModule = GetProxy<XEP_SectionCheckEsaCommunicationModule>();
            esaCommunicationModule.InitializeOnlyTypes();
        }

        /// <summary>
        /// Runs on every start and every reload, so each call registers new dialog service, app
        /// info and EMD directory instances over the previous ones.
        /// </summary>
        private void Register4Reload(IMelveLor input)
        {
            m_logger.Log(m_errorHelp, "Register4Reload call !");
            // Only an application run gets the real dialog service; every other run type gets the mock
            // one.
            IXEP_DialogService dialogService = input.ApplicationSetting.RunType == XEP_eApplicationRunType.eApplication 
                                                    ? OBVOLOR_CommonLibFactory.CreateDialogService() 
                                                    : OBVOLOR_CommonLibFactory.CreateDialogServiceMoq();
            m_logger.Log(m_errorHelp, "Register4Reload -> dialogService created !");
            //container must be registred
            IxleRioModule.RegisterInAdvance(Ioc, StartupData, dialogService,
                                                             OBVOLOR_CommonLibFactory.CreateAplicationInfo(input.ApplicationSetting.RunType == XEP_eApplicationRunType.eUnitTest, IsConsoleRun, input.ApplicationSetting.IsDebugRun),
                                                             XEP_EmdFactory.CreateEmdDirectory());
            // Set after RegisterInAdvance, which registers the app info as a container-controlled
            // instance, so every later resolution sees this flag.
            GetProxy<IXEP_AplicationInfo>().IsApplicationPreStart = input.ApplicationSetting.IsApplicationPreStart;

            // Hands the input service the dialog service just registered, so it reports through
            // the real or mock service chosen above.
            GetProxy<IMelveLor>().DialogService = GetProxy<IXEP_DialogService>();
        }

        private void InitProtection()
        {
        }

        /// <summary>
        /// Only a child run with a watcher supplied watches its parent, by the process ID from
        /// settings, with ShutDown as the callback.
        /// </summary>
        private void WatchEsaRun(IMelveLor input)
        {
            if (input.ApplicationSetting.StartedAsChild)
            {
                if (m_processWatcher != null)
                {
                    m_processWatcher.WatchProcess(input.ApplicationSetting.ParentProcessId, ShutDown, 10000);
                }
            }
        }

        /// <summary>
        /// Close application Shutdown
        /// </summary>
        private void ShutDown()
        {
            // Console runs skip this and never touch Application.Current, which is null when no
            // WPF Application exists. Application.Shutdown returns to its caller, so code after a
            // ShutDown call keeps running.
            if (!IsConsoleRun)
            {
                Application.Current.Shutdown();
            }
        }

        #endregion IXEP_BootstrapperBase
    }
}
