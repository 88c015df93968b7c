/*
 * Payload holding the new cross-section type; a freshly constructed instance reports eGeneral
 * until the publisher sets another value.
 */
using Microsoft.Practices.Prism.Events;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropCrossSectionTypeChangeInternalEventPayload
    {
        public XEP_ConSecPropCrossSectionTypeChangeInternalEventPayload()
        {
            CrosssectionType = XEP_eCrossSectionType.eGeneral;
        }

        public XEP_eCrossSectionType CrosssectionType { get; set; }
 
        
    }
}
