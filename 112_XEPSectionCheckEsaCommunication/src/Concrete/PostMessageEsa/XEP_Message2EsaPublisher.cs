/*
 * Sends notifications to the window that parents or owns the application's main window, using
 * registered Windows messages. The constructor registers one system-wide message id per
 * XEP_ePostMessageTypes value through RegisterWindowMessage, with names from GetMessageName.
 * Publish posts the matching id, with zero wParam and lParam, to the parent of
 * Application.Current.MainWindow. The id is derived from a name, so a native receiver that
 * registers the same string gets the same number.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using PrideLor.Exceptions;
using XEP_SectionCheckEsaCommunication.Abstract.PostMessageEsa;
using XEP_SectionCheckEsaCommunication.Infrastructure;

namespace XEP_SectionCheckEsaCommunication.Concrete.PostMessageEsa
{
    public class XEP_Message2EsaPublisher : IXEP_Message2EsaPublisher
    {
        #region Private Fields

        /// <summary>
        /// Maps each enum value to its registered message id. It is filled in the constructor and
        /// only read after that.
        /// </summary>
        private readonly IDictionary<XEP_ePostMessageTypes, uint> m_messages;

        #endregion Private Fields

        #region Private Methods

        /// <summary>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/winuser/nf-winuser-postmessagew
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="Msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = false)]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/winuser/nf-winuser-registerwindowmessagew
        /// </summary>
        /// <param name="lpProcName"></param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        private static extern uint RegisterWindowMessage(string lpProcName);

        /// <summary>
        /// Returns the parent or owner window of hWnd, or zero if it has none.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = false)]
        private static extern IntPtr GetParent(IntPtr hWnd);

        #endregion Private Methods

        #region Public Constructors

        public XEP_Message2EsaPublisher()
        {
            m_messages = new Dictionary<XEP_ePostMessageTypes, uint>();
            foreach (XEP_ePostMessageTypes type in Enum.GetValues(typeof(XEP_ePostMessageTypes)))
            {
                // Every enum value needs a case in GetMessageName, or construction throws. For
                // example, eCloseParent maps to c_closeParent and to the id the system assigns
                // that string.
                m_messages[type] = RegisterWindowMessage(GetMessageName(type));
            }
        }

        #endregion Public Constructors

        #region Public Methods

        public void Publish(XEP_ePostMessageTypes type)
        {
            // Without a running WPF application there is no dispatcher or main window, so the
            // message is dropped without notice.
            if (Application.Current == null || Application.Current.Dispatcher == null)
            {
                return;
            }

            // Invoke runs the lambda synchronously on the UI thread, which owns MainWindow and its
            // interop handle. Callers on other threads block until it finishes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                if(Application.Current.MainWindow == null)
                {
                    return;
                }
                IntPtr selectionDialogWindowHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
                // The target is the parent of the main window's handle, not the main window
                // itself. PostMessage queues the message and returns without waiting for it to be
                // processed.
                IntPtr parent = GetParent(selectionDialogWindowHandle);
                PostMessage(parent, m_messages[type], 0, 0);
            });

        }

        #endregion Public Methods

        #region Private Methods

        private static string GetMessageName(XEP_ePostMessageTypes type)
        {
            string result = string.Empty;
            switch (type)
            {
                case XEP_ePostMessageTypes.eCloseParent:
                    result = XEP_SectionCheckEsaMessages.c_closeParent;
                    break;
                default:
                    // A value without a case throws ArgumentException here, and the exception
                    // surfaces from the constructor.
                    XEP_Exceptions.Throw<ArgumentException>("");
                    break;
            }

            return result;
        }

        #endregion Private Methods
    }
}
