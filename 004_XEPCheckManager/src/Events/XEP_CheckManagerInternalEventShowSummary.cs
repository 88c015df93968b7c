/*
 * Prism aggregated event whose payload carries no data, so subscribers can react only to the fact
 * that it was published.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_CheckManager.Events
{
    public class XEP_CheckManagerInternalEventShowSummaryPayload
    {

		public XEP_CheckManagerInternalEventShowSummaryPayload()
		{
		}
	}

    public class XEP_CheckManagerInternalEventShowSummary : CompositePresentationEvent<XEP_CheckManagerInternalEventShowSummaryPayload>
    {
    }
}
