using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheckInterfaces.Events.Sdf
{
    /// <summary>
    /// Event should be published, when Sdf calculation did end.
    /// </summary>
    public class XEP_EndSdfCalculationEvent : CompositePresentationEvent<XEP_EndSdfCalculationEventPayload>
    {
    }
}
