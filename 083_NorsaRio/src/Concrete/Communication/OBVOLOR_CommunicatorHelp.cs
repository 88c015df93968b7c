using Application = System.Windows.Application;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using PrideLor.Exceptions;
using NorsaRio.Abstract.Communication;


namespace NorsaRio.Concrete.Communication;

/// <summary>
/// Implementsw IHandleMessages interface for communicating among windows of a process
/// </summary>
public class OBVOLOR_CommunicatorHelp : Abstract.Communication.IXEP_CommunicatorHelp
{
    #region Fields

    public delegate IXEP_MessageHandlingContext ContextMaker();
    public delegate void Logger(String visual);

    public const string c_cpLogger = "logger";
    public const string c_cpContextRes = "contextRes";

    protected readonly IDictionary<string, IXEP_MessageHandlingContext> m_messages;
    private readonly ContextMaker m_contextRes;
    private readonly Logger m_logger;

    #endregion //Fields

    /////////////////////////////////////////////////////////////////////////////////
 
    #region Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="OBVOLOR_CommunicatorHelp"/> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    /// <param name="contextRes">The context res.</param>
    public OBVOLOR_CommunicatorHelp(Logger logger, ContextMaker contextRes)
    {
        // Both delegates are required; the logger is called on every routed message and the maker
        // on every registration.
        XEP_Exceptions.CheckNull<ArgumentException>(logger, contextRes);

        m_logger = logger;
        m_contextRes = contextRes;
        m_messages = new Dictionary<string, IXEP_MessageHandlingContext>();
    }

    /// <summary>
    /// Registers the windows message.
    /// </summary>
    /// <param name="lpProcName">Name of the lp proc.</param>
    /// <returns></returns>
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    // ReSharper disable UnusedMethodReturnValue.Local
    protected static extern uint RegisterWindowMessage(string lpProcName);
    // ReSharper restore UnusedMethodReturnValue.Local

    #endregion //Ctor

    /////////////////////////////////////////////////////////////////////////////////

    #region IXEP_CommunicatorHelp Members

    /// <summary>
    /// Initializes the specified message - handler
    /// </summary>
    /// <param name="msgName">Name of the message.</param>
    /// <param name="handler">The handler.</param>
    public void AddMessageHandlingContext(string msgName, Action<nint, int, nint, nint> handler, Action handlerPure)
    {
        // Each registration gets a new context from the factory, so the implementation depends on
        // what the caller supplies.
        var msg = m_contextRes();
        msg.MessageName = msgName;
        msg.MessageHandlerWindow = handler;
        msg.MessageHandler = handlerPure;
        
        // Windows gives back the same ID for the same name in every process of the session, which
        // lets separate processes agree on a message.
        msg.MessageID = RegisterWindowMessage(msgName);
        // Dictionary.Add throws on a duplicate name, but only after the Windows message has
        // already been registered.
        m_messages.Add(msg.MessageName, msg);
    }

    /// <summary>
    /// Sets messages handlePure event handler on client / server side
    /// </summary>
    /// <param name="msgName"></param>
    /// <param name="handlerPure"></param>
    public void SetPureMessageHandler(string msgName, Action handlerPure)
    {
        // The check throws when the name was never added, so the indexer below always finds an
        // entry.
        XEP_Exceptions.CheckBool<ArgumentException>($"{ResTrans.Language.MESSAGE_NOT_ADDED}{msgName}", !m_messages.ContainsKey(msgName));

        m_messages[msgName].MessageHandler = handlerPure;
    }

    /// <summary>
    /// Window Process - call the message handling - over registered message hanlers
    /// </summary>
    /// <param name="hwnd"></param>
    /// <param name="msg"></param>
    /// <param name="wParam"></param>
    /// <param name="lParam"></param>
    /// <param name="handled"></param>
    /// <returns></returns>
    public virtual nint WndProcBase(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
    {
        // Without a running WPF application there is no dispatcher, so messages are logged and
        // left unhandled.
        if (Application.Current == null) 
        {
            WriteLog("Application.Current is null -> no WPF application is RUN !");
            return IntPtr.Zero;
        }

        if(Application.Current.Dispatcher == null)
        {
            WriteLog("Application.Current.Dispatcher is null -> no WPF application is RUN !");
            return IntPtr.Zero;
        }

        // Every matching context runs, so two names with the same ID would both fire for a single
        // message.
        foreach (var pair in m_messages.Values)
        {
            // msg is an int and MessageID is a uint, so the comparison is done on widened values
            // and registered IDs still match.
            if ((pair != null) && (pair.MessageID == msg))
            {
                // The window handler takes priority; the pure handler runs only when no window
                // handler is set.
                if (pair.MessageHandlerWindow != null)
                {
                    WriteLog($"MessageHandler: {pair.MessageName} RUN !");
                    // Invoke blocks the window procedure until the handler has finished on the UI
                    // thread.
                    Application.Current.Dispatcher.Invoke(() => pair.MessageHandlerWindow(hwnd, msg, wParam, lParam));
                    handled = true;
                }
                else if (pair.MessageHandler != null)
                {
                    WriteLog($"MessageHandler: {pair.MessageName} RUN !");
                    Application.Current.Dispatcher.Invoke(pair.MessageHandler);
                    handled = true;
                }
            }
        }

        // It always returns zero; the handled flag alone tells the caller whether a handler ran.
        return IntPtr.Zero;
    }

    /// <summary>
    /// Writes the log
    /// </summary>
    /// <param name="log">The message.</param>
    protected virtual void WriteLog(String log)
    {
        m_logger(log);
    }

    #endregion //IXEP_CommunicatorHelp Members
}
