namespace DraneNia.Kernel.Common.Models.App
{
    /// <summary>
    /// result of one event handler
    /// </summary>
    public class ApplicationCallBackResult
    {
    }
}
