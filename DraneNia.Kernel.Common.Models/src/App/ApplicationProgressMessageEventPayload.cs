/*
 * Event-bus payload carrying one progress message text.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationProgressMessageEventPayload : ApplicationPayload
    {
        public string Message { get; set; }
    }
}
