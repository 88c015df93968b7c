/*
 * Prism event published with an empty XEP_ControllerCalculateEventPayLoad.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheckInterfaces.Events.Controller
{
    public class XEP_ControllerCalculateEvent : CompositePresentationEvent<XEP_ControllerCalculateEventPayLoad> { }
}
