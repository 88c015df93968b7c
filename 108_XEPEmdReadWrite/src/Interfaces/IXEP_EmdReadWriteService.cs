/*
 * Read-only view of the service: call ReadMemberData, then check EmdData, or Error on false.
 */
using XEP_SectionCheckInterfaces.Sdf;

namespace  XEP_EmdReadWrite.Interfaces
{
    public interface IXEP_EmdReadWriteService
    {
        IXEP_EmdData EmdData { get; }
        IXEP_EmdDataContext EmdDataContext { get; }
        string Error { get; }
        bool ReadMemberData();
    }
}
