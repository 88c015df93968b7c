/*
 * Prism event whose payload is an IXEP_SDFCalcResults set, the type SubcscribeOneCheckEnd handles.
 */
using Microsoft.Practices.Prism.Events;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SectionCheckInterfaces
{
    public class XEP_OneCheckEndEvent : CompositePresentationEvent<IXEP_SDFCalcResults> { }
}
