namespace Solver.JSON
{
    /// <summary>
    /// How a run reports to its caller: over the manager's TCP socket or not at all.
    /// </summary>
    public enum eTypeOfCommunication
    {
        OTHER,
        TCP_SOCKET
    }
}
