/*
 * Prism event signalling a change to the reinforcement layout data.
 */
using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropReinfLayoutChangeInternalEvent : CompositePresentationEvent<XEP_ConSecPropReinfLayoutChangeInternalEventPayload>
    {
    }
}
