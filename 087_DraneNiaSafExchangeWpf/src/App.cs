using System;
using System.Windows;
using System.Windows.Threading;

using MvvmCross.Core;
using MvvmCross.Platforms.Wpf.Core;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.SafExchange.Core.Contracts.Application;
using DraneNia.SafExchange.Core.Implementation.Application;

namespace DraneNia.SafExchange.Wpf
{
   /// <summary>
   /// Interaction logic for App.xaml
   /// </summary>
   public partial class App
   {

      /// <summary>
      /// Built during field initialization, so it exists before OnStartup and RunAppStart use it.
      /// </summary>
      private readonly ICoreApplicationStartUp applicationStartUp =
         new SafExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(),
                                           new ApplicationStateExporter<SafExchangeOutputJsonCore>());

      protected override void OnStartup(StartupEventArgs e)
      {
         // The startup helper gets the command-line arguments and a way to close the app before
         // base.OnStartup runs.
         applicationStartUp.OnStartup(KillWpf, e.Args);
         base.OnStartup(e);
      }

      private void KillWpf()
      {
         // Does nothing when there is no Application or dispatcher. Invoke runs Shutdown on the UI
         // thread, so this can be called from any thread.
         if (Current?.Dispatcher != null)
         {
            Dispatcher.Invoke(() =>
                                 {
                                    Current.Shutdown();
                                 });
         }
      }

      protected override void RunAppStart(object hint = null)
      {
         // The helper gets the IoC container before base.RunAppStart runs.
         applicationStartUp.RunAppStart(MvvmCross.Mvx.IoCProvider);
         base.RunAppStart(hint);
      }

      protected override void RegisterSetup()
      {
         this.RegisterSetupType<MvxWpfSetup<SafExchangeApplication>>();
      }


      /// <summary>
      /// Logs the error and shows a user alert through the external service. If resolving or
      /// alerting throws, a plain message box is shown instead. A null message appears in the alert
      /// as "no data".
      /// </summary>
      private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs dispatcherUnhandledExceptionEventArgs)
      {
         try
         {
#if DEBUG
            if (!System.Diagnostics.Debugger.IsAttached)
            {
               System.Diagnostics.Debugger.Launch();
            }
#endif
            {
               var external = MvvmCross.Mvx.IoCProvider.Resolve<ISafExchangeExternal>();
               external.Log(dispatcherUnhandledExceptionEventArgs?.Exception?.Message, Category.Error);
               external.CallApplicationEvent(new ApplicationUserAlertEventPayload
                                             {
                                                Header  = "Application exception",
                                                Content = "Oops! "+Environment.NewLine + " Something went wrong : "+Environment.NewLine + " "+ (dispatcherUnhandledExceptionEventArgs?.Exception?.Message ?? "no data"),
                                             });
            }
         }
         catch (Exception)
         {
            MessageBox.Show(dispatcherUnhandledExceptionEventArgs?.Exception?.Message, "Error", MessageBoxButton.OK);
         }
         finally
         {
            // Runs on every path, so WPF treats the exception as handled and keeps the app running
            // instead of terminating it.
            dispatcherUnhandledExceptionEventArgs.Handled = true;
         }
      }
   }
}
