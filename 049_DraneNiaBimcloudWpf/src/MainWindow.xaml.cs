/*
 * Builds the main window and hands its behavior to a BimcloudMainWindowMvx helper. The helper gets
 * a factory that resolves the Bimcloud external service from the IoC container. The constructor
 * copies the helper's font family, font sizes and colors into the shared Palette, and the Loaded
 * and Closing handlers forward straight to the helper.
 */
using System.ComponentModel;
using System.Windows;
using MvvmCross;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.Bimcloud.Core.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.MvvmCross.Wpf.Window;
using DraneNia.Kernel.MvvmCross.Wpf.Window.SafBackStage.Palette;

namespace DraneNia.Bimcloud.Wpf
{
    /// <summary>
    ///  <para>Interaction logic for MainWindow.xaml</para>
    ///  <para>Main Window of application <see cref="MvxWindow"/></para>
    /// </summary>
    public partial class MainWindow
    {
        private readonly MainWindowMvx wpfMvx;
        public MainWindow()
        {
            InitializeComponent();
            // The lambda resolves IBimcloudExternal only when the helper invokes the factory, not
            // while the window is being constructed.
            wpfMvx = new BimcloudMainWindowMvx(this, () => Mvx.IoCProvider.Resolve<IBimcloudExternal>());

            Palette.FontFamily = wpfMvx.FontFamily;
            Palette.FontSizeS = wpfMvx.FontSizeS;
            Palette.FontSize = wpfMvx.FontSize;
            Palette.FontSizeL = wpfMvx.FontSizeL;
            // The main color is built from the helper's grey color name and the primary color from
            // its primary-normal value, both through CreatePalletColor.
            Palette.MainColor = wpfMvx.CreatePalletColor(wpfMvx.BimGreyColorName);
            Palette.PrimaryNormalColor = wpfMvx.CreatePalletColor(wpfMvx.PrimaryNormalColor);
        }

        /// <summary>
        /// Loaded event of the window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEventArgs"></param>
        private void Window_Loaded(object sender, RoutedEventArgs routedEventArgs)
        {
            wpfMvx.Window_Loaded(sender, routedEventArgs);
        }

        private void MvxWindow_Closing(object sender, CancelEventArgs cancelEventArgs)
        {
            wpfMvx.MvxWindow_Closing(sender, cancelEventArgs);
        }
    }
}
