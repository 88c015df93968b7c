/*
 * Event-bus payload carrying one Content text for a confirm request.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationUserConfirmEventPayload : ApplicationPayload
    {
        public string Content { get; set; }
    }
}
