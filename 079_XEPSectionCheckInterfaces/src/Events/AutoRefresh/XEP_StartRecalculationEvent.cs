using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheckInterfaces.Events.AutoRefresh
{
    /// <summary>
    /// Event should be published, when Sdf calculation should start. 
    /// For paylod is passed object which describe, what calculation should compute.
    /// </summary>
    public class XEP_StartRecalculationEvent : CompositePresentationEvent<XEP_StartRecalculationEventPayLoad>
    {
    }
}
