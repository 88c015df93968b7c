/*
 * Event-bus payload pairing an action text with a busy flag.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationProgressEventPayload : ApplicationPayload
    {
        public string Action { get; set; }

        public bool IsBusy { get; set; }
    }
}
