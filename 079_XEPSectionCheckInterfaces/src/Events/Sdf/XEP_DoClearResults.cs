using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheckInterfaces.Events.Sdf
{
    /// <summary>
    /// Event should be published, when DoClearResults should be called. 
    /// DoClearResults happend in calculation queue.
    /// </summary>
    public class XEP_DoClearResults : CompositePresentationEvent<XEP_DoClearResultsPayload>
    {
    }
}
