/*
 * Operation name constants for events and attached commands, so publishers and handlers match an
 * operation by one shared string.
 */
namespace XEP_SectionCheckInterfaces.Infrastructure
{
    public static class XEP_GeneralOperations
    {
        #region Events, attached commands

        public const string c_noOperationOP = "NoOperation";

        public const string c_stirrupCreationOP = "StirrupCreation";

        public const string c_stirrupNewPointSelectionByGraficOP = "StirrupNewPointSelectionByGrafic";

        public const string c_calculateSdfOP = "CalculateSdf";

        /// <summary>
        /// Unlike the other values, this string keeps the "OP" suffix of its constant name, so code
        /// comparing against it must use the full text.
        /// </summary>
        public const string c_selectLine2OffsetByGraficOP = "SelectLine2OffsetByGraficOP";

        public const string c_openInputXmlOP = "OpenInputXml";

        public const string c_detachConSecLibOP = "DetachConSecLib";

        public const string c_showEditModeOP = "ShowEditMode";

        #endregion
    }
}
