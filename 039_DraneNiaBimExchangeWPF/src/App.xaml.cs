/*
 * Hands application startup to a BimExchange startup object built from the MvvmCross core
 * application instance and a state exporter. Startup passes it a shutdown callback and the
 * command-line arguments, then the IoC provider, each time before the matching base step.
 * Unhandled dispatcher exceptions are shown in a message box and marked handled.
 */
using System;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.BimExchange.Core.Contracts.Application;
using System.Windows;
using System.Windows.Threading;
using DraneNia.BimExchange.Core.Implementation.Application;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Wpf.Core;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;



namespace DraneNia.BimExchange.WPF
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App : MvxApplication
    {
        private readonly ICoreApplicationStartUp applicationStartUp = new BimExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(), 
            new BimExchangeApplicationStateExporter());

        //Startup
        protected override void OnStartup(StartupEventArgs e)
        {
            // KillWpf is passed as a callback, so the startup object can close the application
            // later; it runs before base startup.
            applicationStartUp.OnStartup(KillWpf, e.Args);

            base.OnStartup(e);
        }

        private void KillWpf()
        {
            if (Current?.Dispatcher != null)
            {
                // Invoke runs Shutdown on the application's dispatcher thread and waits for it to
                // finish.
                Dispatcher.Invoke(() =>
                {
                    Current.Shutdown();
                });
            }
        }

        protected override void RunAppStart(object hint = null)
        {
            // The startup object receives the IoC provider before the base class starts the first
            // view model.
            applicationStartUp.RunAppStart(Mvx.IoCProvider);

            base.RunAppStart(hint);
        }

        protected override void RegisterSetup()
        {
            this.RegisterSetupType<MvxWpfSetup<BimExchangeApplication>>();
        }

        // Application error
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs dispatcherUnhandledExceptionEventArgs)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }

            // Only this exact message text gets the friendly login message; any other text is
            // shown unchanged.
            if (dispatcherUnhandledExceptionEventArgs?.Exception?.Message == @"Error communicating with BIM+: 401 - invalid_token")
            {
                MessageBox.Show(@"Imputed login and password combination is invalid", @"Invalid login", MessageBoxButton.OK);
            }
            else
            {
                MessageBox.Show(dispatcherUnhandledExceptionEventArgs?.Exception?.Message, @"Error", MessageBoxButton.OK);
            }

            // Marking the exception handled keeps the application running after the message box
            // closes.
            dispatcherUnhandledExceptionEventArgs.Handled = true;
        }
    }
}
