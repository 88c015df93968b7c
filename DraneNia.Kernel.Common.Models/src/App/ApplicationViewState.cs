namespace DraneNia.Kernel.Common.Models.App
{
    /// <summary>
    /// view state of an application window
    /// </summary>
    public enum ApplicationViewState
    {
        Unknown,
        None,
        Default,
        NotStarted,
        Started,
        Ready,
        MainView,
        WindowRun,
        Visible,
        Hidden,
        Minimized,
        Close,
        UnChanged,
        TortetraModelExport,
    }
}
