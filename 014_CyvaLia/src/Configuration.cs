namespace CyvaLia
{
    using System;
    using System.IO;
    using System.Xml;
    using WELBENEX.Tools.DBC;

    /// <summary>
    /// The startup options and the settings file (CfgDefs): the cross-section map file chosen in
    /// the import and export dialogs is kept there between runs.
    /// </summary>
    class Configuration
    {
        public class ConfigData
        {
            private String m_cssMapFile = "";

            /// <summary>
            /// Empty when no map file is set.
            /// </summary>
            public String cssMapFile
            {
                get { return m_cssMapFile; }
                set { m_cssMapFile = value ?? ""; }
            }
        }

        private readonly ConfigData m_cfgData = new ConfigData();

        public Configuration(Boolean _isImport, Boolean _isPoirot, String _srcFileName, String _cfgFileName, String _materialFileName)
        {
            isImport = _isImport;
            isPoirot = _isPoirot;
            srcFileName = _srcFileName;
            cfgFileName = _cfgFileName;
            materialFileName = _materialFileName;
        }

        /// <summary>
        /// Reads the settings file when it exists; otherwise the defaults stay.
        /// </summary>
        public void init()
        {
            if (!File.Exists(cfgFileName))
                return;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(cfgFileName);
            XmlElement root = doc.DocumentElement;
            DBCCond.Invariant(root.Name == CfgDefs.CONFIG_TAG, "Incorect configuration");
            foreach (XmlNode node in root.SelectNodes(CfgDefs.MAPINFO_TAG + "/" + CfgDefs.CSSMAP_TAG))
            {
                m_cfgData.cssMapFile = ((XmlElement)node).GetAttribute(CfgDefs.FILENAME_ATR);
            }
        }

        /// <summary>
        /// A null name writes back to the settings file given on the command line.
        /// </summary>
        public void save(String _fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(CfgDefs.CONFIG_TAG);
            XmlElement mapInfo = doc.CreateElement(CfgDefs.MAPINFO_TAG);
            XmlElement cssMap = doc.CreateElement(CfgDefs.CSSMAP_TAG);
            cssMap.SetAttribute(CfgDefs.FILENAME_ATR, m_cfgData.cssMapFile);
            mapInfo.AppendChild(cssMap);
            root.AppendChild(mapInfo);
            root.AppendChild(doc.CreateElement(CfgDefs.LOGGER_TAG));
            doc.AppendChild(root);
            doc.Save(_fileName ?? cfgFileName);
        }

        /// <summary>
        /// Folder of the settings file, with a trailing separator: the exchange files
        /// CyvaLia.import.xml and CyvaLia.export.xml lie there.
        /// </summary>
        public String getSrcFolder()
        {
            return Path.GetDirectoryName(Path.GetFullPath(cfgFileName)) + Path.DirectorySeparatorChar;
        }

        public ConfigData configData
        {
            get { return m_cfgData; }
        }

        public Boolean isImport { get; private set; }

        public Boolean isPoirot { get; private set; }

        public String srcFileName { get; private set; }

        public String cfgFileName { get; private set; }

        public String materialFileName { get; private set; }
    }
}
