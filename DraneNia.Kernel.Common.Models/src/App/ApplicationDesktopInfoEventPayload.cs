/*
 * Event-bus payload with a header text and a content text.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationDesktopInfoEventPayload : ApplicationPayload
    {
        public string Header { get; set; }

        public string Content { get; set; }
    }
}
