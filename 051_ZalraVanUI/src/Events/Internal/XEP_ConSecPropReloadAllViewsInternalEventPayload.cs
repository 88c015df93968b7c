/*
 * Empty payload; the event itself is the whole signal.
 */
namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropReloadAllViewsInternalEventPayload
    {
    }
}
