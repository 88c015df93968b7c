using System;


namespace NorsaRio.Abstract.Communication;

/// <summary>
/// Base class for communication among WIN32 processes - (MessageInterface) - base on WNDPROC
/// </summary>
public interface IXEP_CommunicatorHelp
{
    /// <summary>
    /// Initializes the specified message - handler
    /// </summary>
    /// <param name="msgName">Name of the message.</param>
    /// <param name="handler">The handler.</param>
    void AddMessageHandlingContext(string msgName, Action<nint, int, nint, nint> handler, Action handlerPure);

    /// <summary>
    /// Sets messages handlePure event handler on client / server side
    /// </summary>
    /// <param name="msgName"></param>
    /// <param name="handlerPure"></param>
    void SetPureMessageHandler(string msgName, Action handlerPure);

    /// <summary>
    /// Handles a window message
    /// </summary>
    /// <param name="hwnd"></param>
    /// <param name="msg"></param>
    /// <param name="wParam"></param>
    /// <param name="lParam"></param>
    /// <param name="handled"></param>
    /// <returns></returns>
    nint WndProcBase(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled);
}
