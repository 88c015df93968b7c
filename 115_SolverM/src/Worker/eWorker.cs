namespace SolverM.Worker
{
    /// <summary>Text coding of the solver's files.</summary>
    public enum eCoding
    {
        ASCII,
        UTF8
    }

    /// <summary>A switch of the command line: "ON" or "OFF".</summary>
    public enum eOnOff
    {
        OFF,
        ON
    }

    /// <summary>Base of the numbers of the worker's own user messages.</summary>
    public enum eStartUserMessageId
    {
        START_FIRST_MESSAGE = 30000
    }

    /// <summary>The worker's own user messages, counted from eStartUserMessageId.START_FIRST_MESSAGE.</summary>
    public enum eGuiUserMessage
    {
        SM_TCP_ERROR = 1
    }

    /// <summary>Event type of a message that the worker itself raises about its TCP link.</summary>
    public enum eTcpMessageType
    {
        TCP_ERROR = 1000
    }
}
