/*
 * Prism event published with an empty XEP_ReloadedEmdDataPayLoad as payload.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheckInterfaces.Events
{
    public class XEP_ReloadedEmdDataEvent : CompositePresentationEvent<XEP_ReloadedEmdDataPayLoad> {}
}
