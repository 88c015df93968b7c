using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropTextBoxCoverFocusChangeInternalEvent : CompositePresentationEvent<XEP_ConSecPropTextBoxCoverFocusChangeInternalEventPayload>
    {
    }
}
