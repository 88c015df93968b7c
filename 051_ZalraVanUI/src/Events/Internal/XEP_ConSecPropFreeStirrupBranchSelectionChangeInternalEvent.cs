using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    /// <summary>
    /// this event refreshes some stuff e.g. angle in stirrup shape view
    /// </summary>
    public class XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEvent : CompositePresentationEvent<XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEventPayload>
    {
    }
}
