/*
 * Describes which results to fetch or compute: a list of request items, a calculation context and
 * a recalculation flag. It is built either from one context, wrapped in a new one-item list, or
 * from a caller's list; both paths leave DoRecalculate false and CalcContext null until set.
 */
using System.Collections.Generic;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.Sdf.ResultContext;

namespace XEP_SectionCheckInterfaces.Sdf.Results
{
    public class XEP_SDFResultRequest : IXEP_SDFResultRequest
    {
        /// <summary>
        /// Wraps the context in an XEP_SDFRequestItem so a single-result request has the same list
        /// shape as a multi-item one.
        /// </summary>
        public XEP_SDFResultRequest(IXEP_ResultContext context)
        {
            IXEP_SDFRequestItem item = new XEP_SDFRequestItem(context);

            RequestedCalc = new List<IXEP_SDFRequestItem>();
            RequestedCalc.Add(item);
            DoRecalculate = false;
        }

        /// <summary>
        /// Keeps the caller's list reference; a null list is stored as null.
        /// </summary>
        public XEP_SDFResultRequest(List<IXEP_SDFRequestItem> requestList)
        {
            RequestedCalc = requestList;
            DoRecalculate = false;
        }

        /// <summary>
        /// Informations for calculation.
        /// </summary>
        public IXEP_SDFCalculationContext CalcContext { get; set; }

        /// <summary>
        /// Calculation Items. 
        /// Could be find in results if already calculated.
        /// </summary>
        public List<IXEP_SDFRequestItem> RequestedCalc { get; set; }
        public bool DoRecalculate { get; set; }
    }
}
