using Microsoft.Practices.Prism.Events;
using XEP_SectionCheckInterfaces.Sdf.Results;


namespace XEP_SectionCheckInterfaces.Events.Sdf
{
    /// <summary>
    /// Event should be published, when Sdf calculation should start. 
    /// For paylod is passed object which describe, what calculation should compute.
    /// </summary>
    public class XEP_StartRefreshResultEvent : CompositePresentationEvent<IXEP_SDFResultRequest>
    {
    }
}
