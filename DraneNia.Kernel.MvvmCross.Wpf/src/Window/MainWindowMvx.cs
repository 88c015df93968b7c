/*
 * Nothing reaches the tool until Window_Loaded has run. Until then CoreExternal is null and the
 * window may close freely. Window_Loaded and MvxWindow_Closing have event-handler signatures for
 * the window to attach. The loaded step creates the tool, subscribes the window to view-state
 * payloads, connects WindowDialogs, lets subclasses size the window and then reloads the
 * application. Later view-state payloads show or hide the window on its own thread.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using GarveNor.CodeContracts;
using Color = System.Windows.Media.Color;

namespace DraneNia.Kernel.MvvmCross.Wpf.Window
{
    /// <summary>
    /// The main window of a tool: its fonts and colours, its size, its view state, which the tool's
    /// view-state events switch, and the dialogs the tool asks for; a window that the user may not close is hidden instead.
    /// </summary>
    public class MainWindowMvx
    {
        /// <summary>
        /// Called once each time Window_Loaded runs.
        /// </summary>
        private readonly Func<IWpfExternal> coreExternalMaker;

        public MainWindowMvx(System.Windows.Window window, Func<IWpfExternal> coreExternalMaker)
        {
            Window = Guard.IsNotNull(window, nameof(window));
            this.coreExternalMaker = Guard.IsNotNull(coreExternalMaker, nameof(coreExternalMaker));
        }

        public System.Windows.Window Window { get; }

        /// <summary>
        /// The tool, once the window is loaded.
        /// </summary>
        public IWpfExternal CoreExternal { get; private set; }

        public System.Windows.Media.FontFamily FontFamily { get; } = new System.Windows.Media.FontFamily("Segoe UI");

        public double FontSizeS => 12;

        public double FontSize => 14;

        public double FontSizeL => 18;

        /// <summary>
        /// The primary colour is the same as TortetraLightColorName.
        /// </summary>
        public string PrimaryNormalColor => TortetraLightColorName;

        public string TortetraLightColorName => "#00babb";

        public string BimGreyColorName => "#f5f5f5";

        /// <summary>
        /// An HTML colour as a WPF colour, e.g. "#00babb" gives A 255, R 0, G 186, B 187.
        /// </summary>
        public Color CreatePalletColor(string htmlColor)
        {
            var color = System.Drawing.ColorTranslator.FromHtml(htmlColor);
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// A hook for subclasses. It runs after the dialogs are connected and before the
        /// application reloads.
        /// </summary>
        public virtual void PrepareDimensions()
        {
        }

        public void Window_Loaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Queued at ContextIdle, so the window has finished loading before the tool is
            // created.
            Window.Dispatcher?.BeginInvoke(new Action(async () =>
            {
                CoreExternal = coreExternalMaker();
                Window.ShowInTaskbar = CoreExternal.IsShowInTaskBar;
                // Subscribed before the reload, so view-state changes sent during the reload reach
                // the window.
                CoreExternal.AddApplicationEventChangeHandler(ChangeWindowStateDispatcher, typeof(ApplicationViewStatePayload));
                WindowDialogs.Connect(CoreExternal);
                PrepareDimensions();
                await CoreExternal.ApplicationReloadAsync();
            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
        }

        public void MvxWindow_Closing(object sender, CancelEventArgs cancelEventArgs)
        {
            // Closing is cancelled only when CanUserClose is explicitly false. In that case the
            // window hides and the tool is told that the user closed it.
            if (CoreExternal?.CanUserClose != false) return;
            cancelEventArgs.Cancel = true;
            Window.Hide();
            CoreExternal.UserApplicationClose();
        }

        private void ChangeWindowStateDispatcher(ApplicationPayload payload)
        {
            // A missing payload or state becomes UnChanged, which matches no case below, so the
            // window stays as it is.
            Window.Dispatcher?.BeginInvoke(new Action(() => ChangeWindowState(payload?.GetPayload<ApplicationViewStatePayload>()?.ApplicationViewState ?? ApplicationViewState.UnChanged)));
        }

        private void ChangeWindowState(ApplicationViewState viewState)
        {
            switch (viewState)
            {
                // Minimized and Close also hide the window rather than minimizing or closing it.
                case ApplicationViewState.Hidden:
                case ApplicationViewState.Minimized:
                case ApplicationViewState.Close:
                    Window.Hide();
                    break;
                case ApplicationViewState.Visible:
                case ApplicationViewState.WindowRun:
                case ApplicationViewState.MainView:
                    Window.Show();
                    // Activate brings the window to the front after Show.
                    Window.Activate();
                    break;
            }
        }
    }
}
