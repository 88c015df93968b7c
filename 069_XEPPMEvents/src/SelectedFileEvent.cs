/*
 * Prism aggregator event passing a SelectedFileInfo payload to subscribers when published.
 */
using Microsoft.Practices.Prism.Events;
using XEP_Common;

namespace XEP_PM_Events
{
    public class SelectedFileEvent : CompositePresentationEvent<SelectedFileInfo>
    {
        public SelectedFileEvent()
        {
        }
    }
}
