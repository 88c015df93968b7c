/*
 * Specializes the shared main-window helper so that PrepareDimensions sizes the window to 1200
 * wide and 800 high. It checks whether the external service is an IBimcloudExternal in export
 * mode.
 */
using System.Windows;
using DraneNia.Bimcloud.Core.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.MvvmCross.Wpf.Window;

namespace DraneNia.Bimcloud.Wpf
{
    internal class BimcloudMainWindowMvx : MainWindowMvx
    {
        public BimcloudMainWindowMvx(Window window, System.Func<IWpfExternal> coreExternalMaker) : base(window, coreExternalMaker)
        {
        }

        public override void PrepareDimensions()
        {
            if (CoreExternal is IBimcloudExternal bimExternal && bimExternal.IsExport)
            {
                Window.Height = 800;
                Window.Width = 1200;
            }
            else
            {
                Window.Height = 800;
                Window.Width = 1200;
            }

        }

    }
}
