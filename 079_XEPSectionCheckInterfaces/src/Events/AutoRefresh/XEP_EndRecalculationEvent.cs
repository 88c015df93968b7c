using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheckInterfaces.Events.AutoRefresh
{
    /// <summary>
    /// Event should be published, when Sdf calculation did end.
    /// </summary>
    public class XEP_EndRecalculationEvent : CompositePresentationEvent<XEP_EndRecalculationEventPayLoad>
    {
    }
}
