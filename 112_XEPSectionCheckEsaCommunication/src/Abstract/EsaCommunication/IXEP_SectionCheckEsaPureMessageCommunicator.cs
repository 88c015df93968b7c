/*
 * Handles named pure messages: a caller sets an Action for a known name, and the window hook
 * dispatches those messages.
 */
using System;

namespace XEP_SectionCheckEsaCommunication.Abstract.EsaCommunication
{
    public interface IXEP_SectionCheckEsaPureMessageCommunicator
    {
        void SetPureMessageHandler(string handlerName, Action handler);

        IntPtr WndProcBase(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled);
    }
}
