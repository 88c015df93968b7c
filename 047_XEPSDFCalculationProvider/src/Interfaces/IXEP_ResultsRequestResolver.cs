/*
 * Contract that turns result request items into result IDs, as XEP_ResultsRequestResolver does.
 */
using System.Collections.Generic;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Interfaces
{
    public interface IXEP_ResultsRequestResolver
    {
        List<IXEP_SDFResultID> ResolveRequestItems(List<IXEP_SDFRequestItem> requestItems);
    }
}
