/*
 * Prism event with an empty payload, so subscribers receive only a signal with nothing to read.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_CheckManager.Events
{
    public class XEP_CheckManagerEventReloadViews : CompositePresentationEvent<XEP_CheckManagerEventReloadViewsPayLoad>
	{
	}

    public class XEP_CheckManagerEventReloadViewsPayLoad
    {
        public XEP_CheckManagerEventReloadViewsPayLoad()
        {
        }
    }
}
