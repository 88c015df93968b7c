/*
 * Prism event carrying selection data for drawing in a named view.
 */
using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropSelection4DrawChangeInternalEvent : CompositePresentationEvent<XEP_ConSecPropSelection4DrawChangeInternalEventPayload>
    {

    }
}
