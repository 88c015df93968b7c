/*
 * Prism event that publishes IXEP_ProgressData: percent, status text and completed result IDs.
 */
using Microsoft.Practices.Prism.Events;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_SectionCheckInterfaces
{
    public class XEP_ReportProgressEvent : CompositePresentationEvent<IXEP_ProgressData> { }
}
