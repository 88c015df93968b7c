/*
 * Empty payload for XEP_ClearDrawSelectionEvent; publishing the event is the whole message.
 */
namespace XEP_SectionCheckInterfaces.Events
{
    public class XEP_ClearDrawSelectionEventPayload
    {
        public XEP_ClearDrawSelectionEventPayload()
        {
        }
    }
}
