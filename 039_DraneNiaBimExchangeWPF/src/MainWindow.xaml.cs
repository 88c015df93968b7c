/*
 * Main window that sets the Telerik Material palette's fonts and colours in its constructor. Once
 * loaded, it resolves the BimExchange context service at idle priority, subscribes to view-state
 * and dimension-change events, and sizes itself for the current BIM mode. Event callbacks re-post
 * their work to the window's dispatcher. Closing is turned into hiding when the settings forbid
 * user close.
 */
using System;
using DraneNia.BimExchange.Core.Contracts.Application;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using MvvmCross;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using Telerik.Windows.Controls;
using Color = System.Windows.Media.Color;

namespace DraneNia.BimExchange.WPF
{
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Null until the deferred Window_Loaded callback runs, which is why the closing handler
        /// uses null-conditional access.
        /// </summary>
        private IBimExchangeApplicationContextService context;

        public MainWindow()
        {
            InitializeComponent();

            MaterialPalette.Palette.FontFamily = new System.Windows.Media.FontFamily(@"Segoe UI");
            MaterialPalette.Palette.FontSizeS = 12;
            MaterialPalette.Palette.FontSize = 14;
            MaterialPalette.Palette.FontSizeL = 18;

            // Palette colours come from the hex strings below, converted by CreatePalletColor.
            MaterialPalette.Palette.MainColor = CreatePalletColor(BimGreyColorName);
            MaterialPalette.Palette.AlternativeColor = CreatePalletColor(TortetraLightColorName);
        }

        private string PrimaryNormalColor => TortetraLightColorName;

        private string PrimaryHoverColor => @"#02b3b3";

        private string PrimaryPressedColor => @"#02b3b3";

        private string PrimaryFocusColor => @"#11f2f2";

        private string TortetraLightColorName => @"#00babb";

        private string TortetraDarkColorName => @"#302f5c";

        private string TortetraGreyColorName => @"#a7a9ac";

        private string TortetraWhiteColorName => @"#ffffff";

        private string BimGreyColorName => @"#f5f5f5";
        
        private Color CreatePalletColor(string htmlColor)
        {
            // FromHtml parses the hex string; a six-digit value such as #rrggbb gives alpha 255.
            System.Drawing.Color physicalColor = ColorTranslator.FromHtml(htmlColor);
            // The palette needs a WPF Media colour, so the drawing colour is copied channel by
            // channel.
            System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(physicalColor.A,physicalColor.R, physicalColor.G, physicalColor.B);

            return color;
        }

        private void Window_Loaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Get Backend
            Dispatcher?.BeginInvoke(new Action(() =>
                    {
                        // Queued at ContextIdle priority, so it runs after the window's
                        // higher-priority loading work. The context is assigned before the
                        // handlers are added, which DimensionChange relies on.
                        context = Mvx.IoCProvider.Resolve<IBimExchangeApplicationContextService>();

                        ShowInTaskbar = context.Setting.IsShowInTaskBar();

                        // The two handlers receive an ApplicationPayload of the registered type
                        // and queue their work with BeginInvoke, returning without waiting.
                        context.EventHandlers.AddApplicationEventChangeHandler(ChangeWindowStateDispatcher, typeof(ApplicationViewStatePayload));
                        context.EventHandlers.AddApplicationEventChangeHandler(DimensionChangeDispatcher, typeof(ApplicationDimensionChangePayLoad));

                        DimensionChangeForMode(context.Setting.GetBimMode());
                    }), 
                    System.Windows.Threading.DispatcherPriority.ContextIdle);
        }

        private void DimensionChangeDispatcher (ApplicationPayload payLoad)
        {
            Dispatcher?.BeginInvoke(new Action(() => { DimensionChange(payLoad?.GetPayload<ApplicationDimensionChangePayLoad>()); }));
        }

        private void DimensionChange(ApplicationDimensionChangePayLoad payLoad)
        {
            // The payload's contents are ignored; the width is recomputed from the mode currently
            // held in the settings.
            DimensionChangeForMode(context.Setting.GetBimMode());
        }

        private void DimensionChangeForMode(ApplicationBimMode bimMode)
        {
            // Export and ImportCreate get a narrow 400-pixel window, every other mode 800; height is
            // always 600.
            if (bimMode == ApplicationBimMode.Export || bimMode == ApplicationBimMode.ImportCreate)
            {
                Width = 400;
            }
            else
            {
                Width = 800;
            }

            Height = 600;
        }

        private void ChangeWindowStateDispatcher(ApplicationPayload payLoad)
        {
            // A null payLoad becomes UnChanged, which leaves the window as it is.
            Dispatcher?.BeginInvoke(new Action(() => { ChangeWindowState(payLoad?.GetPayload<ApplicationViewStatePayload>().ApplicationViewState ?? ApplicationViewState.UnChanged); }));
        }

        private void ChangeWindowState(ApplicationViewState viewStateActual)
        {
            switch (viewStateActual)
            {
                case ApplicationViewState.UnChanged:
                    return;
                case ApplicationViewState.Hidden:
                    HideWindow();
                    break;
                case ApplicationViewState.Visible:
                    ShowWindow();
                    break;
                default:
                    // Any value other than these three throws inside the queued dispatcher action.
                    throw new ArgumentOutOfRangeException(nameof(viewStateActual), viewStateActual, null);
            }
        }

        private void ShowWindow()
        {
            // Guard makes a repeated show request a no-op.
            if (Visibility == Visibility.Visible)
                return;

            Show();
        }

        private void HideWindow()
        {
            // Guard makes hiding an already hidden window a no-op.
            if (Visibility != Visibility.Visible)
                return;

            Hide();
        }

        private void MvxWindow_Closing(object sender, CancelEventArgs cancelEventArgs)
        {
            // Comparing with false lets the close go ahead when the context or setting is null;
            // only an explicit false cancels it.
            if (context?.Setting?.CanUserClose() == false)
            {
                // The close is cancelled, the window hidden and HideApplication called on the
                // context, so the window object stays alive.
                cancelEventArgs.Cancel = true;

                HideWindow();
                context.HideApplication();
            }
        }
    }
}
