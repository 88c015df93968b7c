/*
 * Joins the publisher and the two message communicators, and hooks the communicators into the
 * communication window's native message loop. The host first attaches a prepared window to
 * WindowMessageCommunicator and then calls WindowLoaded once that window has loaded. WindowLoaded
 * throws if no window is attached. It only logs, and adds no hooks, when the window has no native
 * handle yet or no HwndSource. Otherwise both WndProcBase hooks receive the messages sent to that
 * window.
 */
using System;
using System.Windows.Interop;
using PrideLor.Exceptions;
using XEP_Prism.Extension;
using Microsoft.Practices.Prism.Logging;
using XEP_SectionCheckEsaCommunication.Abstract.EsaCommunication;
using XEP_SectionCheckEsaCommunication.Abstract.PostMessageEsa;

namespace XEP_SectionCheckEsaCommunication.Concrete.EsaCommunication
{
    public class XEP_SectionCheckEsaCommunicator : IXEP_SectionCheckEsaCommunicator
    {
        #region Private Fields

        /// <summary>
        /// Each constructor call overwrites this field, so it refers to the most recently created
        /// instance. WindowLoaded reads the communicators it hooks from this field.
        /// </summary>
        private static XEP_SectionCheckEsaCommunicator s_communicator;

        private readonly ILoggerFacade m_logger;

        #endregion Private Fields

        #region Public Constructors

        public XEP_SectionCheckEsaCommunicator(ILoggerFacade logger,
            IXEP_SectionCheckEsaWindowMessageCommunicator windowMessageCommunicator,
            IXEP_SectionCheckEsaPureMessageCommunicator pureMessageCommunicator,
            IXEP_Message2EsaPublisher message2EsaPublisher)
        {
            m_logger = logger;

            Message2EsaPublisher = message2EsaPublisher;
            WindowMessageCommunicator = windowMessageCommunicator;
            PureMessageCommunicator = pureMessageCommunicator;

            s_communicator = this;
        }

        #endregion Public Constructors

        #region Public Properties

        public IXEP_Message2EsaPublisher Message2EsaPublisher { get; private set; }

        public IXEP_SectionCheckEsaPureMessageCommunicator PureMessageCommunicator { get; private set; }
        public IXEP_SectionCheckEsaWindowMessageCommunicator WindowMessageCommunicator { get; private set; }
        #endregion Public Properties

        #region Public Methods

        public void WindowLoaded()
        {
            m_logger.Log("XEP_SectionCheckEsaCommunicator -> WindowLoaded reached !");
            m_logger.LogNull("XEP_SectionCheckEsaCommunicator -> WindowMessageCommunicator.CommunicationWindow: ", WindowMessageCommunicator.CommunicationWindow);
            // Throws InvalidOperationException when AttachWindow has not been called, before any
            // handle lookup.
            XEP_Exceptions.CheckNull<InvalidOperationException>("CommunicationWindow is null !", WindowMessageCommunicator.CommunicationWindow);
            
            // WindowInteropHelper gives IntPtr.Zero until the native window exists, so this call
            // has to come after the window is loaded.
            IntPtr selectionDialogWindowHandle = new WindowInteropHelper(WindowMessageCommunicator.CommunicationWindow).Handle;
            if (selectionDialogWindowHandle == IntPtr.Zero)
            {
                m_logger.Log("XEP_SectionCheckEsaCommunicator -> new WindowInteropHelper(WindowMessageCommunicator.CommunicationWindow).Handle: is NULL");
            }
            else
            {
                // HwndSource.FromHwnd returns null for a handle that no HwndSource owns. In that
                // case no hooks are added and only the log records it.
                HwndSource source = HwndSource.FromHwnd(selectionDialogWindowHandle);
                m_logger.LogNull("XEP_SectionCheckEsaCommunicator -> HwndSource source: ", source);
                if (source != null)
                {
                    // Both hooks go on the same source, so each window message reaches the window
                    // hook, which holds the change-owner handling, and the pure hook, which holds
                    // the named handlers.
                    source.AddHook(new HwndSourceHook(s_communicator.WindowMessageCommunicator.WndProcBase));
                    source.AddHook(new HwndSourceHook(s_communicator.PureMessageCommunicator.WndProcBase));
                }
            }
        }

        #endregion Public Methods
    }
}
