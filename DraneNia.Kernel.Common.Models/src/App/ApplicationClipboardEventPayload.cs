/*
 * Event-bus payload carrying clipboard text as Content.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationClipboardEventPayload : ApplicationPayload
    {
        public string Content { get; set; }
    }
}
