/*
 * Prism event whose payload carries one calculation ID. ClcID starts at -1 and keeps that value
 * unless the publisher sets it.
 */
using Microsoft.Practices.Prism.Events;


namespace XEP_CheckManager.Events
{
	public class XEP_ChekManagerInternalEventChangeCombi : CompositePresentationEvent<XEP_ChekManagerInternalEventChangeCombiPayload>
	{
	}

	public class XEP_ChekManagerInternalEventChangeCombiPayload
	{
		public XEP_ChekManagerInternalEventChangeCombiPayload()
		{
			ClcID = -1;
		}

		public int ClcID { get; set; }
	}
}
