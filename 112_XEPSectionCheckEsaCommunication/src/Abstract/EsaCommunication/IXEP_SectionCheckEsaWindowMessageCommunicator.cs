/*
 * Binds a WPF window as the communication window and supplies the window hook that handles
 * messages for it.
 */
using System;
using System.Windows;

namespace XEP_SectionCheckEsaCommunication.Abstract.EsaCommunication
{
    public interface IXEP_SectionCheckEsaWindowMessageCommunicator
    {
        Window CommunicationWindow { get; }

        void AttachWindow(Window window);

        IntPtr WndProcBase(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled);
    }
}
