/*
 * Turns a window into the borderless communication window, hidden from the taskbar. It applies the
 * constant position and size, manual startup, normal state and the fixed title, exactly the values
 * AttachWindow validates, so call it before AttachWindow.
 */
using System.Windows;

namespace XEP_SectionCheckEsaCommunication.Infrastructure
{
    public static class XEP_SectionCheckEsaWindowPreparator
    {
        public static void Prepare(Window window)
        {
            window.ShowInTaskbar = false;
            window.WindowStyle = WindowStyle.None;

            window.Top = XEP_SectionCheckWindowConstant.c_childWindowTop;
            window.Left = XEP_SectionCheckWindowConstant.c_childWindowLeft;
            window.Height = XEP_SectionCheckWindowConstant.c_childWindowHeight;
            window.Width = XEP_SectionCheckWindowConstant.c_childWindowWidth;

            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.WindowState = WindowState.Normal;

            window.Title = XEP_SectionCheckEsaMessages.c_windowTitle;
        }
    }
}
