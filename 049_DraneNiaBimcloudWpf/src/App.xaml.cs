/*
 * Wires the WPF application into an MvvmCross startup. A Bimcloud startup object is built once
 * from the MvvmCross core application and a state exporter for Bimcloud JSON output. On startup it
 * receives the command-line arguments and a shutdown callback, and it runs its own app start
 * against the IoC provider before the base class does. Unhandled dispatcher exceptions and
 * application exit are both reported through the IBimcloudExternal service resolved from the
 * container.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Platforms.Wpf.Core;
using DraneNia.Bimcloud.Core.Contracts.Application;
using DraneNia.Bimcloud.Core.Implementation.Application;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using DraneNia.Kernel.MvvmCross.Implementation.Application;

namespace DraneNia.Bimcloud.Wpf
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// The field initializer creates this before OnStartup or RunAppStart can use it.
        /// </summary>
        private readonly ICoreApplicationStartUp applicationStartUp =
            new BimcloudApplicationStartUp(
                MvvmCrossCoreApplication.Instance(),
                new ApplicationStateExporter<BimcloudOutputJsonCore>());

        protected override void OnStartup(StartupEventArgs e)
        {
            // KillWpf is passed as the callback the startup object can use to end the application,
            // and this call runs before base.OnStartup.
            applicationStartUp.OnStartup(KillWpf, e.Args);

            base.OnStartup(e);
        }

        /// <summary>
        /// Kill the application not the wpf part.
        /// </summary>
        private void KillWpf()
        {
            // Application.Shutdown must run on the UI thread, so it is invoked through the
            // dispatcher. Nothing happens when there is no current application or dispatcher.
            if (Current?.Dispatcher != null)
            {
                Dispatcher.Invoke(() => Current.Shutdown());
            }
        }

        protected override void RunAppStart(object hint = null)
        {
            // The Bimcloud app start gets the IoC provider before the base app start runs.
            applicationStartUp.RunAppStart(Mvx.IoCProvider);

            base.RunAppStart(hint);
        }

        protected override void RegisterSetup()
        {
            this.RegisterSetupType<MvxWpfSetup<BimcloudApplication>>();
        }

        private void Application_DispatcherUnhandledException(object sender,
            DispatcherUnhandledExceptionEventArgs dispatcherUnhandledExceptionEventArgs)
        {
            try
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                var applicationStateApi = Mvx.IoCProvider.Resolve<IBimcloudExternal>();
                applicationStateApi.Log(dispatcherUnhandledExceptionEventArgs?.Exception?.Message);

                // The alert text falls back to "no data" when the exception or its message is
                // null.
                applicationStateApi.CallApplicationEvent(new ApplicationUserAlertEventPayload
                {
                    Header = "Application exception", Content = "Oops! " + Environment.NewLine + " Something went wrong : " + Environment.NewLine + " " + (dispatcherUnhandledExceptionEventArgs?.Exception?.Message ?? "no data")
                });
            }
            catch (Exception e)
            {
                // If resolving the service, logging or raising the alert throws, the original
                // exception message is shown in a plain message box instead.
                MessageBox.Show(dispatcherUnhandledExceptionEventArgs?.Exception?.Message, "Error",
                    MessageBoxButton.OK);
            }
            finally
            {
                // Marking the exception handled in the finally block keeps WPF from ending the
                // application because of it.
                dispatcherUnhandledExceptionEventArgs.Handled = true;
            }
        }

        private void MvxApplication_Exit(object sender, ExitEventArgs exitEventArgs)
        {
            var externalSce = Mvx.IoCProvider.Resolve<IBimcloudExternal>();
            externalSce.OnApplicationExit();
        }
    }
}
