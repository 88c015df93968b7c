using Microsoft.Practices.Prism.Events;
using XEP_SectionCheckInterfaces.Sdf.Results;


namespace XEP_SectionCheckInterfaces.Events.Sdf
{
    /// <summary>
    /// Event should be published, when Sdf calculation did finish. 
    /// Payload for actional event are calculated results.
    /// </summary>
    public class XEP_EndResultRefreshedEvent : CompositePresentationEvent<IXEP_SDFCalcResults>
    {
    }
}
