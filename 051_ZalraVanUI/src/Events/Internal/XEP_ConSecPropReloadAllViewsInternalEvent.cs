using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    /// <summary>
    /// refresh all views when project is opened
    /// </summary>
    public class XEP_ConSecPropReloadAllViewsInternalEvent : CompositePresentationEvent<XEP_ConSecPropReloadAllViewsInternalEventPayload>
    {
    }
}
