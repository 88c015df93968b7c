/*
 * Prism event whose payload lists view names exempt from table clearing.
 */
using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropClearSelectionInTablesInternalEvent : CompositePresentationEvent<XEP_ConSecPropClearSelectionInTablesInternalEventPayload>
    {
    }
}
