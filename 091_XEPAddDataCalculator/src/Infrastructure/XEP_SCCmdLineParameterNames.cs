namespace XEP_AddDataCalculator.Infrastructure
{
    /// <summary>
    /// Names of the command-line parameters.
    /// </summary>
    public static class XEP_SCCmdLineParameterNames
    {
        #region Public Fields

        /// <summary>
        /// Xml file se nastavením výpočetu.
        /// </summary>
        public const string c_xmlSettingPath = "XmlSettingPath";

        #endregion Public Fields
    }
}
