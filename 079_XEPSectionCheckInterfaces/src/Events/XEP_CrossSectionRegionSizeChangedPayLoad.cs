/*
 * Carries the new WPF System.Windows.Size of the cross-section region to subscribers.
 */
using System.Windows;

namespace XEP_SectionCheckInterfaces.Events
{
    public class XEP_CrossSectionRegionSizeChangedPayLoad
    {
        public Size NewSize { get; set; }
    }
}
