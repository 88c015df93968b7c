/*
 * Shell window that prepares itself for embedding when started as a child and otherwise shows as a
 * normal taskbar window. It registers the "TELDANO_MSG_CHANGE_OWNER" window message and, once
 * loaded, hooks its window procedure so that this message makes the window handle passed in lParam
 * its owner. The newest instance is kept in a static field because the static hook has no other
 * way to reach the window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Practices.Prism.Logging;
using XEP_Prism.Extension;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckEsaCommunication.Infrastructure;

namespace TeldaNo.Views.ShellView
{
    public partial class OBVOLOR_ShellMock : Window
    {
        private static OBVOLOR_ShellMock s_shellWindowMock;
        /// <summary>
        /// RegisterWindowMessage returns the same ID for the same string to every caller in the
        /// session, so the sender and this window agree on the message number.
        /// </summary>
        private static uint s_ownerChangedMessage;
        private readonly ILoggerFacade m_logger;
        private readonly IMelveLor m_input;

        private const int c_standardWindowTop = 10;
        private const int c_standardWindowLeft = 10;
        private const int c_standardWindowHeight = 0;
        private const int c_standardWindowWidth = 0;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        protected static extern uint RegisterWindowMessage(string lpProcName);

        public OBVOLOR_ShellMock(ILoggerFacade logger, IMelveLor input)
        {
            InitializeComponent();
            m_logger = logger;
            m_input = input;
            s_shellWindowMock = this;
            s_ownerChangedMessage = RegisterWindowMessage("TELDANO_MSG_CHANGE_OWNER");
            m_logger.Log(string.Format("StartedAsChild = {0}", input.ApplicationSetting.StartedAsChild.ToString()));
            if (input.ApplicationSetting.StartedAsChild)
                XEP_SectionCheckEsaWindowPreparator.Prepare(this);
            else
            {
                ShowInTaskbar = true;
                WindowStyle = WindowStyle.SingleBorderWindow;
            }
            s_shellWindowMock.m_logger.Log("OBVOLOR_ShellMock started !");
            s_shellWindowMock.m_logger.Log(string.Format("{0} ID = {1}", "TELDANO_MSG_CHANGE_OWNER", s_ownerChangedMessage.ToString()));
        }

        #region Eventhandling
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // By Loaded the window has a native handle, so its HwndSource can be obtained here and
            // WndProc added as a hook.
            HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            source.AddHook(WndProc);
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (s_shellWindowMock == null)
                return IntPtr.Zero;

            if (s_ownerChangedMessage == msg)
            {
                s_shellWindowMock.m_logger.Log(string.Format("{0} REACHED !", "TELDANO_MSG_CHANGE_OWNER"));
                s_shellWindowMock.m_logger.Log(string.Format("wParam -> {0} !", wParam.ToString()));
                s_shellWindowMock.m_logger.Log(string.Format("lParam -> {0} !", lParam.ToString()));
                s_shellWindowMock.m_logger.Log(string.Format("msg ID -> {0} !", msg.ToString()));
                // The owner change is marshalled through the application dispatcher, and handled
                // is set so the message is not passed on down the hook chain.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                    WindowInteropHelper h = new WindowInteropHelper(s_shellWindowMock);
                    h.Owner = lParam;
                }));
                handled = true;
            }

            return IntPtr.Zero;
        }
        #endregion // Eventhandling
    }
}
