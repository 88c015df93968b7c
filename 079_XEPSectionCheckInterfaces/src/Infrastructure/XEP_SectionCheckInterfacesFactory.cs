/*
 * Creates result requests and result contexts behind their interfaces, so callers need not name
 * the concrete XEP_SDFResultRequest and XEP_ResultContext classes. A request is built either
 * around one context, which becomes a single request item, or around a caller-supplied list of
 * items.
 */
using System.Collections.Generic;
using XEP_SectionCheckInterfaces.Sdf.ResultContext;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SectionCheckInterfaces.Infrastructure
{
    /// <summary>
    /// Static factory class, used for creating new Results.
    /// </summary>
    public static class XEP_SectionCheckInterfacesFactory
    {
        public static IXEP_SDFResultRequest CreateResultRequest(IXEP_ResultContext context)
        {
            return new XEP_SDFResultRequest(context);
        }

        /// <summary>
        /// The list is stored as given, not copied, so later changes to it show in the request.
        /// </summary>
        public static IXEP_SDFResultRequest CreateResultRequest(List<IXEP_SDFRequestItem> requestList)
        {
            return new XEP_SDFResultRequest(requestList);
        }


        /// <summary>
        /// Sets all four key fields, replacing the -1 defaults of XEP_ResultContext; these four
        /// values together decide the context's equality and hash.
        /// </summary>
        public static IXEP_ResultContext CreateResultContext(int combiID, int clcID, int layoutID, int combiType)
        {
            IXEP_ResultContext result = new XEP_ResultContext()
            {
                CombiID = combiID,
                ClcID = clcID,
                LayoutID = layoutID,
                CombiType = combiType
            };

            return result;
        }
    }
}
