/*
 * Payload for XEP_ControllerCalculateEvent; it carries no data, only the signal.
 */
namespace XEP_SectionCheckInterfaces.Events.Controller
{
    public class XEP_ControllerCalculateEventPayLoad
    {
        public XEP_ControllerCalculateEventPayLoad()
        {
        }
    }
}
