using System;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics;
using PrideLor.Infrastructure;
using XEP_LanguageInitializer;
using IxleRio.Abstract;
using IxleRio.Concrete;
using TeldaNo.ApplicationStart;

namespace TeldaNo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private IXEP_AppStartContext m_appStartContext;

        protected override void OnStartup(StartupEventArgs e)
        {
            // Logging is configured first, so that language setup and bootstrapping can already
            // write to log4net.
            log4net.Config.XmlConfigurator.Configure();

            LanguageInitializer.InitLanguage();
            base.OnStartup(e);

            var cmdLineParser = new OBVOLOR_SCCmdLineParser(e.Args);
            var buildStrap = TeldaNoFactory.CreateSectionCheckBootStrapper(cmdLineParser);
            m_appStartContext = buildStrap.BootStrap();
        }

        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
#if DEBUG
            if (!Debugger.IsAttached)
            {
                Debugger.Launch();
            }
#endif

            // The handler can run before bootstrapping has finished or after it has failed. The
            // fallback context supplies a dialog service so the exception can still be shown.
            if (m_appStartContext==null || m_appStartContext.DialogService == null)
            {
                m_appStartContext = new OBVOLOR_AppStartContext(OBVOLOR_CommonLibFactory.CreateDialogService(), null);
            }

            // A stored startup exception is shown once as fatal. It is then removed so that later
            // exceptions do not show it again.
            if (Properties.Contains("AplicationStartException"))
            {
                m_appStartContext.DialogService.ShowException((Exception)Properties["AplicationStartException"], PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
                Properties.Remove("AplicationStartException");
            }

            m_appStartContext.DialogService.ShowException(e.Exception);
            // Marking the exception handled keeps the application running after the dialog.
            e.Handled = true;
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {

        }
    }
}
