/*
 * Names of the pure messages. The array lists every name a handler may be set for, and the pure
 * communicator registers each of them when it is constructed.
 */
namespace XEP_SectionCheckEsaCommunication.Infrastructure
{
    public static class XEP_SectionCheckEsaPureMessageHandlerNames
    {
        public const string c_reloadEmd = "XEP_SECTIONDIALOG_MSG_RELOAD_EMD";
        public const string c_onApplicationDeActivate = "XEP_SECTIONCHECK_MSG_APPLICATION_DEACTIVATE";

        public static string[] s_PureMessageHandlers =
        {
            c_reloadEmd,
            c_onApplicationDeActivate
        };
    }
}
