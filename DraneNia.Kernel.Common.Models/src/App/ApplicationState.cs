namespace DraneNia.Kernel.Common.Models.App
{
    /// <summary>
    /// state of an application written to its output json
    /// </summary>
    public enum ApplicationState
    {
        Unknown,
        NotStarted,
        Started,
        Initializing,
        Ok,
        Ready,
        NotRunning,
        FailToStart,
    }
}
