/*
 * Sends one of the XEP_ePostMessageTypes messages outward through Publish.
 */
using XEP_SectionCheckEsaCommunication.Infrastructure;

namespace XEP_SectionCheckEsaCommunication.Abstract.PostMessageEsa
{
    public interface IXEP_Message2EsaPublisher
    {
        void Publish(XEP_ePostMessageTypes type);
    }
}
