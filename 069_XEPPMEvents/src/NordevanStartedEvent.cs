/*
 * Prism aggregator event passing an untyped object payload to subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_PM_Events
{
    public class NordevanStartedEvent : CompositePresentationEvent<object>
    {
        public NordevanStartedEvent()
        {
        }
    }
}
