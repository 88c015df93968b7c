/*
 * Prism event published with the free stirrup properties whose selection changed.
 */
using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropFreeStirrupSelectionChangeInternalEvent : CompositePresentationEvent<XEP_ConSecPropFreeStirrupSelectionChangeInternalEventPayload>
    {
    }
}
