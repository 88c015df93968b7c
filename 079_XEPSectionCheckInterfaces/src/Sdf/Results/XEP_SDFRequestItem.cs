/*
 * Request item that wraps one result context, set at construction and read-only afterwards; it is
 * the unit XEP_SDFResultRequest lists.
 */
using XEP_SectionCheckInterfaces.Sdf.ResultContext;

namespace XEP_SectionCheckInterfaces.Sdf.Results
{
    public class XEP_SDFRequestItem : IXEP_SDFRequestItem
    {
        /// <summary>
        /// Stores the context as given; null is not rejected.
        /// </summary>
        public XEP_SDFRequestItem(IXEP_ResultContext context)
        {
            Context = context;
        }

        /// <summary>
        ///  Context of result.
        /// </summary>
        public IXEP_ResultContext Context { get; private set; }
    }
}
