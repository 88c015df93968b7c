/*
 * Empty payload carried by XEP_EndRecalculationEvent; it holds no data.
 */
namespace XEP_SectionCheckInterfaces.Events.AutoRefresh
{
    public class XEP_EndRecalculationEventPayLoad
    {
    }
}
