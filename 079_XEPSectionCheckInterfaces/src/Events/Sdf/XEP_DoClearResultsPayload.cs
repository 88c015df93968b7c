/*
 * Empty payload for the XEP_DoClearResults event; it carries no data.
 */
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SectionCheckInterfaces.Events.Sdf
{
    public class XEP_DoClearResultsPayload
    {
    }
}
