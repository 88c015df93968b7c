/*
 * Event-bus payload with a ProName text and a message text.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationStoreChangedEventPayload : ApplicationPayload
    {
        public string ProName { get; set; }

        public string Message { get; set; }
    }
}
