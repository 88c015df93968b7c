/*
 * Payload holding the selected free stirrup properties, null until assigned.
 */
namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropFreeStirrupSelectionChangeInternalEventPayload
    {
        public ZalraVanProperties.Model.Abstract.FreeStirrups.IXEP_FreeStirrupProperties Model { get; set; }
    }
}
