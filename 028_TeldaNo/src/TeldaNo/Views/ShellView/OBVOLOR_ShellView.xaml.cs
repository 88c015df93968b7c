/*
 * Main shell window that, when started as a child, prepares itself for embedding and wires the
 * communicator's window attachment and pure-message handlers for EMD reload and application
 * deactivation; otherwise it is a normal taskbar window. During prestart it sits off-screen, and
 * the prestart flag is cleared only in the idle action that Window_Loaded queues, which also runs
 * the first calculation when not in prestart. ReloadEmd, reached by message or by the
 * restore-start-point event, queues a bootstrapper reload that publishes the reload event,
 * followed by a calculation. Dispose removes the event subscription.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using NorsaRio.Abstract.AppStart;
using PrideLor.Extensions;
using PrideLor.Info;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_SectionCheck.Events;
using IxleRio.Abstract;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckEsaCommunication.Abstract.EsaCommunication;
using XEP_SectionCheckEsaCommunication.Infrastructure;
using PrideLor.Exceptions;

namespace TeldaNo.Views.ShellView
{
    public partial class OBVOLOR_ShellView : IDisposable
    {
        private readonly IXEP_StartupArgsData m_startupArgsData;
        private readonly IXEP_CalculationService m_calculationService;
        private IXEP_BootstrapperReloadHelp m_bootstrapHelp;
        private IXEP_SectionCheckEsaCommunicator m_communicator;
        private readonly ILoggerFacade m_logger;
        private readonly IXEP_AplicationInfo m_appInfo;

        /// <summary>
        /// Starts as the input's IsApplicationPreStart and is set false only by the action that
        /// Window_Loaded queues; the actions queued by ReloadEmd read it.
        /// </summary>
        private bool m_appPrestart;
        private readonly XEP_RestoreStartPointEvent m_subRestoreStartPointEvent;
        private readonly SubscriptionToken m_subRestoreStartPointEventToken;
        private readonly XEP_ReloadEmdDataEvent m_pubReloadEmd;

        public OBVOLOR_ShellView(ILoggerFacade logger,
                                    IXEP_StartupArgsData startupArgsData,
                                    IXEP_CalculationService calculationService,
                                    IMelveLor input,
                                    IXEP_AplicationInfo appInfo, 
                                    IXEP_SectionCheckEsaCommunicator communicator,
                                    IXEP_EventResolver<XEP_ReloadEmdDataEvent> resolverReloadEmd,
                                    IXEP_Resolver<IXEP_BootstrapperReloadHelp> bootStrapHelpRes,
                                    IXEP_EventResolver<XEP_RestoreStartPointEvent> resRestoreStartPointEvent)
        {
            InitializeComponent();
            m_logger = logger;
            m_appInfo = appInfo;
            m_startupArgsData = startupArgsData;
            m_calculationService = calculationService;

            m_logger.Log(string.Format("OBVOLOR_ShellView ctor ->StartedAsChild = {0}", input.ApplicationSetting.StartedAsChild.ToString()));
            // Is still in applicationStartUp process ?
            m_appPrestart = input.ApplicationSetting.IsApplicationPreStart;
            Title = "Section Check (tool)";
            if (input.ApplicationSetting.StartedAsChild)
            {
                m_logger.Log("OBVOLOR_ShellView -> IXEP_SectionCheckEsaCommunicator preparation");
                XEP_SectionCheckEsaWindowPreparator.Prepare(this);
                m_communicator = communicator;
                m_communicator.WindowMessageCommunicator.AttachWindow(this);
                m_communicator.PureMessageCommunicator.SetPureMessageHandler("OBVOLOR_SECTIONDIALOG_MSG_RELOAD_EMD", ReloadEmd);
                m_communicator.PureMessageCommunicator.SetPureMessageHandler("TELDANO_MSG_APPLICATION_DEACTIVATE", DeActivateApplication);
            }
            else
            {
                ShowInTaskbar = true;
                WindowStyle = WindowStyle.SingleBorderWindow;
            }


            // Placing the window at -50,-50 keeps it out of view while prestart lasts.
            if (m_appPrestart)
            {
                Top = -50;
                Left = -50;
            }
            // Resolves the reload helper with the named parameter "isConsoleRun" taken from the
            // application info.
            m_bootstrapHelp = bootStrapHelpRes.Resolve("isConsoleRun", appInfo.IsConsoleRun);

            m_pubReloadEmd = resolverReloadEmd.Resolve();
            m_subRestoreStartPointEvent = resRestoreStartPointEvent.Resolve();
            // The token is kept so that Dispose can remove exactly this subscription.
            m_subRestoreStartPointEventToken = m_subRestoreStartPointEvent.Subscribe4Action(ReloadEmd, m_appInfo);
            m_logger.Log(string.Format("OBVOLOR_ShellView ctor -> end"));
        }

        public void Dispose()
        {
            m_subRestoreStartPointEvent.Unsubscribe(m_subRestoreStartPointEventToken);
        }

        #region Eventhandling
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued at ContextIdle so it runs after pending rendering and layout work. In
            // prestart the calculation is skipped, but the settings path is still copied and
            // prestart ends either way: with the flag true, there is no calculation,
            // AppXmlSettingPath is set, and the flag becomes false.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                m_logger.Log("OBVOLOR_ShellView Rendering DONE!");
                if (!m_appPrestart)
                {
                    m_calculationService.CalculateCommand.ExecuteMe(null);
                }
                m_startupArgsData.AppXmlSettingPath = m_startupArgsData.XmlSettingPath;

                m_appPrestart = false;
            }), DispatcherPriority.ContextIdle, null);

            m_logger.Log("OBVOLOR_ShellView Window_Loaded event !");
            // The communicator is assigned only in child mode, so outside it this notification is
            // skipped.
            if (m_communicator != null)
            {
                m_communicator.WindowLoaded();
            }
        }

        private void ReloadEmd()
        {
            m_logger.Log("OBVOLOR_ShellView ReloadEmd call!");
            // Prestart ends only in the action that Window_Loaded queues on this thread, so before
            // the window has loaded the reload waits for its Loaded event instead of for the flag.
            if (m_appPrestart && !IsLoaded)
            {
                // The handler removes itself before calling ReloadEmd again, so it fires on one
                // Loaded event only; the repeated call then goes on past this check because
                // IsLoaded is true.
                RoutedEventHandler reloadWhenLoaded = null;
                reloadWhenLoaded = (sender, e) => { Loaded -= reloadWhenLoaded; ReloadEmd(); };
                Loaded += reloadWhenLoaded;
                return;
            }
            // Both actions are queued at ApplicationIdle in this order, so the dispatcher starts
            // the reload, whose callback publishes XEP_ReloadEmdDataEvent, before it starts the
            // recalculation.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                m_logger.Log("OBVOLOR_ShellView ReloadEmd BeginInvoke -> Application reload !");
                while (m_appPrestart) { }
                m_logger.Log(string.Format("OBVOLOR_ShellView App prestart done -> RELOAD started !"));

                m_bootstrapHelp.ReloadEmd(() => { m_pubReloadEmd.Publish(new XEP_ReloadEmdDataPayLoad()); });
            }), DispatcherPriority.ApplicationIdle);

            Dispatcher.BeginInvoke(new Action(() =>
            {
                m_logger.Log("OBVOLOR_ShellView ReloadEmd -> CALCULATION ");
                XEP_Exceptions.CheckBool<System.InvalidOperationException>("Application is not ready from prestart", m_appPrestart);
                m_calculationService.CalculateCommand.ExecuteMe(null);
            }), DispatcherPriority.ApplicationIdle, null);
        }

        /// <summary>
        /// Forwards the deactivate message to the callbacks registered under
        /// "OBVOLOR_APPLICATION_DEACTIVATE" in the application info, such as the ribbon's layout
        /// refresh.
        /// </summary>
        private void DeActivateApplication()
        {
            m_logger.Log("App deactivated !");
            if (m_appInfo != null)
            {
                m_appInfo.RunAppCallback("OBVOLOR_APPLICATION_DEACTIVATE");
            }
        }
        #endregion // Eventhandling
    }
}
