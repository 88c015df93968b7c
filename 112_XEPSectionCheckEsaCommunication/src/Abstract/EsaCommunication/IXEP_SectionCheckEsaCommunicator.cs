/*
 * Gives one access point to the publisher and the two message communicators, plus WindowLoaded,
 * which the host calls once the communication window has loaded.
 */
using XEP_SectionCheckEsaCommunication.Abstract.PostMessageEsa;

namespace XEP_SectionCheckEsaCommunication.Abstract.EsaCommunication
{
    public interface IXEP_SectionCheckEsaCommunicator
    {
        IXEP_Message2EsaPublisher Message2EsaPublisher { get; }
        IXEP_SectionCheckEsaPureMessageCommunicator PureMessageCommunicator { get; }
        IXEP_SectionCheckEsaWindowMessageCommunicator WindowMessageCommunicator { get; }

        void WindowLoaded();
    }
}
