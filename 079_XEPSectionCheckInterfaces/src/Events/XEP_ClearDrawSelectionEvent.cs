/*
 * Prism event whose payload, XEP_ClearDrawSelectionEventPayload, carries no data.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheckInterfaces.Events
{
    public class XEP_ClearDrawSelectionEvent : CompositePresentationEvent<XEP_ClearDrawSelectionEventPayload> {}
}
