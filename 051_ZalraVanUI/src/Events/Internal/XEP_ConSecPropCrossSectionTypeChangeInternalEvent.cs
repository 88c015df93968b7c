/*
 * Prism event announcing a cross-section type change to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropCrossSectionTypeChangeInternalEvent : CompositePresentationEvent<XEP_ConSecPropCrossSectionTypeChangeInternalEventPayload>
    {
    }
}
