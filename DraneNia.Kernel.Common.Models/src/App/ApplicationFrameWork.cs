namespace DraneNia.Kernel.Common.Models.App
{
    /// <summary>
    /// state of the ui framework of a child application
    /// </summary>
    public enum ApplicationFrameWork
    {
        NotInitilized,
        NotFound,
        MvvmCross,
        Ready,
    }
}
