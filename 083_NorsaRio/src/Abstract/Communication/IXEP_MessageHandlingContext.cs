using System;


namespace NorsaRio.Abstract.Communication;

/// <summary>
/// Base interface for message-exchange contexts - with anotated handlers for pure messages and  binded windows messages
/// </summary>
public interface IXEP_MessageHandlingContext
{
    #region Interface

    /// <summary>
    /// Gets or sets the message ID.
    /// </summary>
    /// <value>The registered Windows message index</value>
    uint MessageID { get; set; }

    /// <summary>
    /// Gets or sets the name of the message.
    /// </summary>
    /// <value>The name</value>
    string MessageName { get; set; }

    /// <summary>
    /// Gets or sets the message handler.
    /// </summary>
    /// <value>The message handler</value>
    Action? MessageHandler { get; set; }

    /// <summary>
    /// Gets or sets the message handler window.
    /// </summary>
    /// <value>The message handler window</value>
    Action<nint, int, nint, nint>? MessageHandlerWindow { get; set; }

   #endregion //Interface
}
