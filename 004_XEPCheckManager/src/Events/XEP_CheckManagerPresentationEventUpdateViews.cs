/*
 * Prism event whose payload holds a single ClearSelectedItem flag. The flag stays false unless the
 * publisher sets it before publishing.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_CheckManager.Events
{
    public class XEP_CheckManagerEventUpdateViews : CompositePresentationEvent<XEP_CheckManagerEventUpdateViewsPayLoad>
    {
    }

    public class XEP_CheckManagerEventUpdateViewsPayLoad
    {
        public XEP_CheckManagerEventUpdateViewsPayLoad()
        {
            this.ClearSelectedItem = false;
        }

        public bool ClearSelectedItem { get; set; }
    }
}
