namespace DraneNia.Kernel.Common.Models.App
{
    /// <summary>
    /// base of every payload sent through the application event bus
    /// </summary>
    public class ApplicationPayload
    {
    }
}
