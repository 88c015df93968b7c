/*
 * Kinds of message the publisher can post. Each one needs a name in GetMessageName.
 */
namespace XEP_SectionCheckEsaCommunication.Infrastructure
{
    public enum XEP_ePostMessageTypes
    {
        eCloseParent = 0
    }
}
