/*
 * String names for report XML: tags for report, message, text and param, three attribute names,
 * and three message level values. All are constants with no behaviour.
 */
namespace WELBENEX.Tools.Logger
{
    public static class ReportDefs
    {
        public const string REPORT_TAG = "report";
        public const string MESSAGE_TAG = "message";
        public const string TEXT_TAG = "text";
        public const string PARAM_TAG = "param";

        public const string ID_ATR = "id";
        public const string TYPE_ATR = "type";
        public const string VALUE_ATR = "value";

        public const string MESSAGE_INFO_VAL = "info";
        public const string MESSAGE_WARN_VAL = "warning";
        public const string MESSAGE_ERROR_VAL = "error";
    }
}
