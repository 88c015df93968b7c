/*
 * Prism aggregator event passing an XEP_IPMConfiguration payload to subscribers when published.
 */
using Microsoft.Practices.Prism.Events;
using XEP_Interfaces;

namespace XEP_PM_Events
{
    public class PMConfigurationChangedEvent : CompositePresentationEvent<XEP_IPMConfiguration>
    {
        public PMConfigurationChangedEvent()
        {
        }
    }
}
