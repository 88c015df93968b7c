/*
 * Shared names: the window title that Prepare sets and AttachWindow checks, and the owner-change
 * and parent-close message names.
 */
namespace XEP_SectionCheckEsaCommunication.Infrastructure
{
    public static class XEP_SectionCheckEsaMessages
    {
        public const uint c_invalidMsgIndex = 0;
        public const string c_windowTitle = "Section Check (tool)";

        public const string c_changeOwner = "XEP_SECTIONCHECK_MSG_CHANGE_OWNER";
        public const string c_closeParent = "XEP_SECTIONCHECK_MSG_CLOSE_PARENT";
    }
}
