/*
 * Binds the WPF communication window and handles the change-owner message for it. AttachWindow
 * stores the window and checks its title, startup location, state, position and size. These must
 * be the values XEP_SectionCheckEsaWindowPreparator.Prepare sets, so Prepare has to run on the
 * window first. Only after the checks does AttachWindow register the change-owner context.
 * WndProcBase ignores messages until a window is attached, then forwards them to the helper, where
 * ChangeOwnerHandler is registered.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using PrideLor.Exceptions;
using NorsaRio.Abstract.Communication;
using NorsaRio.Concrete.Communication;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_SectionCheckEsaCommunication.Abstract.EsaCommunication;
using XEP_SectionCheckEsaCommunication.Infrastructure;
using Microsoft.Practices.Prism.Logging;

namespace XEP_SectionCheckEsaCommunication.Concrete.EsaCommunication
{
    public class XEP_SectionCheckEsaWindowMessageCommunicator : XEP_SectionCheckEsaCommunicatorBase, IXEP_SectionCheckEsaWindowMessageCommunicator
    {
        #region Public Constructors

        public const string c_invalidArgument = "CommunicationWindow is null !";

        public const string c_invalidTitleError = "CommunicationWindow has to has title = Section Check !"; 

        public XEP_SectionCheckEsaWindowMessageCommunicator(ILoggerFacade logger,
            IXEP_Resolver<IXEP_MessageHandlingContext> contextRes,
            IXEP_Resolver<IXEP_CommunicatorHelp> communicatorRes)
            : base(logger, contextRes, communicatorRes)
        {
        }

        #endregion Public Constructors

        #region Public Properties

        public Window CommunicationWindow { get; private set; }

        #endregion Public Properties

        #region Public Methods

        public void AttachWindow(Window window)
        {
            WriteLog("XEP_SectionCheckEsaWindowMessageCommunicator -> Window attached !");

            CommunicationWindow = window;
            // Each check throws ArgumentException at the first mismatch. For example, a window
            // left at WindowStartupLocation.CenterScreen passes the title check and fails the
            // startup-location check.
            XEP_Exceptions.CheckNull<ArgumentException>(c_invalidArgument, CommunicationWindow);
            XEP_Exceptions.CheckBool<ArgumentException>(c_invalidTitleError, CommunicationWindow.Title != XEP_SectionCheckEsaMessages.c_windowTitle);
            XEP_Exceptions.CheckBool<ArgumentException>("WindowStartupLocation has to has be = WindowStartupLocation.Manual !", CommunicationWindow.WindowStartupLocation != WindowStartupLocation.Manual);
            XEP_Exceptions.CheckBool<ArgumentException>("WindowState has to has be = WindowState.Normal !", CommunicationWindow.WindowState != WindowState.Normal);
            // These are exact comparisons against XEP_SectionCheckWindowConstant: Top and Left
            // must be exactly 10, and Height and Width exactly 0, as Prepare sets them.
            XEP_Exceptions.CheckBool<ArgumentException>("Window TOP has to has be = 0.0 !", CommunicationWindow.Top != XEP_SectionCheckWindowConstant.c_childWindowTop);
            XEP_Exceptions.CheckBool<ArgumentException>("Window LEFT has to has be = 0.0 !", CommunicationWindow.Left != XEP_SectionCheckWindowConstant.c_childWindowLeft);
            XEP_Exceptions.CheckBool<ArgumentException>("Window HEIGHT has to has be = 0.0 !", CommunicationWindow.Height != XEP_SectionCheckWindowConstant.c_childWindowHeight);
            XEP_Exceptions.CheckBool<ArgumentException>("Window WIDTH has to has be = 0.0 !", CommunicationWindow.Width != XEP_SectionCheckWindowConstant.c_childWindowWidth);

            // Runs only after every check has passed, so a window that fails a check gets no
            // change-owner handler.
            CreateMessageHandlers();
        }

        #endregion Public Methods

        #region Private Methods

        private void CreateMessageHandlers()
        {
            // Registers ChangeOwnerHandler as the handler for the c_changeOwner name.
            m_communicator.AddMessageHandlingContext(XEP_SectionCheckEsaMessages.c_changeOwner, ChangeOwnerHandler, null);
        }

        /// <summary>
        /// The incoming lParam carries the native handle of the new owner. Setting
        /// WindowInteropHelper.Owner makes that window the Win32 owner of the communication window,
        /// which then follows the owner's z-order and minimizing.
        /// </summary>
        private void ChangeOwnerHandler(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            var helper = new WindowInteropHelper(CommunicationWindow);
            WriteLog("Owner handle is: " + lParam.ToString());
            WriteLog("This handle is: " + hwnd.ToString());
            helper.Owner = lParam;
        }

        #endregion Private Methods

        public override IntPtr WndProcBase(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // With no window attached there is nothing to re-own. The message is logged and zero
            // is returned, with handled left unchanged.
            if(this.CommunicationWindow == null)
            {
                WriteLog("Communication Window is null !" );
                return IntPtr.Zero;
            }
            return base.WndProcBase(hwnd, msg, wParam, lParam, ref handled);
        }
    }
}
