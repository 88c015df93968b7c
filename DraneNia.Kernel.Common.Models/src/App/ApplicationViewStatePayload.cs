/*
 * Event-bus payload carrying one ApplicationViewState value.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationViewStatePayload : ApplicationPayload
    {
        public ApplicationViewState ApplicationViewState { get; set; }
    }
}
