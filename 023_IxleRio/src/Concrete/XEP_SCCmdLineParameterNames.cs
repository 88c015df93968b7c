namespace IxleRio.Concrete
{
    /// <summary>
    /// Definition der cmd line parameter für den variantenbaum
    /// </summary>
    public static class XEP_SCCmdLineParameterNames
    {
        /// <summary>
        /// Für Most Recently Used => aktueller Knoten
        /// </summary>
        public const string c_xmlSettingPath = "XmlSettingPath";

        /// <summary>
        /// Für Most Recently Used => Start Knoten (für back Navigation)
        /// </summary>
        public const string c_xmlSettingPathStart = "XmlSettingPathStart";
    }
}
