/*
 * Event-bus payload without fields, so only its type tells receivers anything.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationReloadEventPayload : ApplicationPayload
    {
    }
}
