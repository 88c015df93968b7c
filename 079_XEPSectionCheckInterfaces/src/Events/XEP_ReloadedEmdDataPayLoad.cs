/*
 * Empty payload for XEP_ReloadedEmdDataEvent; it holds no fields.
 */
namespace XEP_SectionCheckInterfaces.Events
{
    public class XEP_ReloadedEmdDataPayLoad
    {
        public XEP_ReloadedEmdDataPayLoad()
        {
        }
    }
}
