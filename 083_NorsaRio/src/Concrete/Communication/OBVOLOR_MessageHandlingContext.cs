using System;
using NorsaRio.Abstract.Communication;


namespace NorsaRio.Concrete.Communication;

/// <summary>
/// Base class for messages exchange (:IXEP_MessageHandlingContext interface) among processes main windows
/// </summary>
public class OBVOLOR_MessageHandlingContext : IXEP_MessageHandlingContext
{
    #region Ctor

    /// <summary>
    /// Zero means no message has been registered yet, the same value as the invalid message index.
    /// </summary>
    public OBVOLOR_MessageHandlingContext()
    {
        MessageName = String.Empty;
        MessageID = 0;
    }

    #endregion //Ctor

    #region Properties

    /// <summary>
    /// Gets or sets the message ID.
    /// </summary>
    /// <value>The Windows message ID - for comparisly inside Window procedure</value>
    public uint MessageID { get; set; }

    /// <summary>
    /// Gets or sets the name of the message.
    /// </summary>
    /// <value>The Windows message name</value>
    public string MessageName { get; set; }

    /// <summary>
    /// Gets or sets the message handler.
    /// </summary>
    /// <value>The mesaage handling pure method</value>
    public System.Action? MessageHandler { get; set; }

    /// <summary>
    /// Gets or sets the message handler window.
    /// </summary>
    /// <value>The message handling window method[message binding]</value>
    public System.Action<nint, int, nint, nint>? MessageHandlerWindow { get; set; }

    #endregion //properties
}
