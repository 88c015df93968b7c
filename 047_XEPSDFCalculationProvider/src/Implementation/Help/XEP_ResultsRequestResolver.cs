/*
 * Turns a list of result request items into result IDs, one per item and in the same order. Each
 * ID wraps a new result context built from the item's combination ID, check ID, layout ID and
 * combination type. An empty list gives an empty list, and a null list throws when the loop
 * starts.
 */
using System.Collections.Generic;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Implementation.Help
{
    public class XEP_ResultsRequestResolver : IXEP_ResultsRequestResolver
    {
        /// <summary>
        /// pozadavek prepsat do XEP_SDFResultID   
        /// </summary>
        /// <param name="requestItems">Pozadavek na KEY sekci</param>
        /// <returns>return KEY items</returns>
        public List<IXEP_SDFResultID> ResolveRequestItems(List<IXEP_SDFRequestItem> requestItems)
        {
            List<IXEP_SDFResultID> listToResolve = new List<IXEP_SDFResultID>();

            foreach (IXEP_SDFRequestItem requestItem in requestItems)
            {
                listToResolve.Add(new XEP_SDFResultID(XEP_SectionCheckInterfacesFactory.CreateResultContext(requestItem.Context.CombiID, requestItem.Context.ClcID, requestItem.Context.LayoutID, requestItem.Context.CombiType)));
            }
            return listToResolve;
        } 
    }
}
