/*
 * Sets up the main window by building a SafExchangeMainWindowMvx helper, copying its font family,
 * three font sizes and three colors into Telerik's Material palette, and passing the window's
 * Loaded and Closing events to it. The helper subclass overrides only PrepareDimensions, which
 * picks a compact size when the external service is in export mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using MvvmCross;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.MvvmCross.Wpf.Window;
using DraneNia.SafExchange.Core.Contracts.Application;

namespace DraneNia.SafExchange.Wpf
{
   /// <summary>
   /// Interaction logic for MainWindow.xaml
   /// </summary>
   public partial class MainWindow
   {
      private readonly MainWindowMvx wpfMvx;
      public MainWindow()
      {
         InitializeComponent();
         // The lambda delays resolving ISafExchangeExternal from the IoC container until the
         // helper calls it, instead of resolving it when the window is constructed.
         wpfMvx = new SafExchangeMainWindowMvx(this, () => Mvx.IoCProvider.Resolve<ISafExchangeExternal>());
         // MaterialPalette.Palette is static, so these assignments affect every Material-themed
         // Telerik control in the app, not just this window.
         Telerik.Windows.Controls.MaterialPalette.Palette.FontFamily      = wpfMvx.FontFamily;
         Telerik.Windows.Controls.MaterialPalette.Palette.FontSizeS       = wpfMvx.FontSizeS;
         Telerik.Windows.Controls.MaterialPalette.Palette.FontSize        = wpfMvx.FontSize;
         Telerik.Windows.Controls.MaterialPalette.Palette.FontSizeL       = wpfMvx.FontSizeL;
         Telerik.Windows.Controls.MaterialPalette.Palette.MainColor       = wpfMvx.CreatePalletColor(wpfMvx.BimGreyColorName);
         Telerik.Windows.Controls.MaterialPalette.Palette.AlternativeColor = wpfMvx.CreatePalletColor(wpfMvx.TortetraLightColorName);
         Telerik.Windows.Controls.MaterialPalette.Palette.PrimaryNormalColor = wpfMvx.CreatePalletColor(wpfMvx.PrimaryNormalColor);
      }
      private void Window_Loaded(object sender,       RoutedEventArgs      routedEventArgs) => wpfMvx.Window_Loaded(sender, routedEventArgs);
      private void MvxWindow_Closing(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs) => wpfMvx.MvxWindow_Closing(sender, cancelEventArgs);
   }

   class SafExchangeMainWindowMvx : MainWindowMvx
   {
      public SafExchangeMainWindowMvx(Window window, Func<IWpfExternal> coreExternalMaker) : base(window, coreExternalMaker)
      {
      }

      public override void PrepareDimensions()
      {
         // A null CoreExternal, or one that isn't an ISafExchangeExternal, fails the pattern and
         // gets the larger 850 by 1250 size. Only export mode gets 400 by 800.
         if (CoreExternal is ISafExchangeExternal safExchangeExternal && safExchangeExternal.IsExport)
         {
            Window.Height = 400;
            Window.Width  = 800;
         }
         else
         {
            Window.Height = 850;
            Window.Width  = 1250;
         }
      }
   }
}
