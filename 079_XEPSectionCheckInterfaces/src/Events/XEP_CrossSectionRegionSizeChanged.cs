/*
 * Prism event that carries a new size in XEP_CrossSectionRegionSizeChangedPayLoad.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheckInterfaces.Events
{
    public class XEP_CrossSectionRegionSizeChanged : CompositePresentationEvent<XEP_CrossSectionRegionSizeChangedPayLoad> {}
}
