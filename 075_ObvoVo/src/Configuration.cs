/*
 * Holds everything one run needs: the flags and paths from the command line, plus a ConfigData
 * with the CSS and material mapping file paths. init must run before the data is used. It either
 * loads the mapping paths through ConfigParser from the config file or, when that file is absent,
 * picks default mapping files under the executable's folder. save writes the current data back
 * out, and getSrcFolder derives a folder from the config file path.
 */
namespace ObvoVo
{
    using System;
    using WELBENEX.Tools.DBC;
    using System.Windows.Forms;
    using System.IO;
    using WELBENEX.Tools.Logger;

    class Configuration
    {
        #region configuration data

        /// <summary>
        /// Holder for the two mapping file paths. Both start null and stay null unless they are
        /// read from the config file or set to a default file that exists.
        /// </summary>
        public class ConfigData
        {
            public ConfigData()
            {
            }

            public String cssMapFile
            {
                get { return m_cssMapFileName; }
                set { m_cssMapFileName = value; }
            }

            public String mtrlMapFile
            {
                get { return m_mtrlMapFileName; }
                set { m_mtrlMapFileName = value; }
            }
            private String m_cssMapFileName;
            private String m_mtrlMapFileName;
        }
        #endregion

        #region constants
        private static String DEFCSS_FILENAME = "\\Addons\\mapping\\SdnfCss.xml";
        private static String DEFMTRL_FILENAME = "\\Addons\\mapping\\SdnfMaterial.xml";
        #endregion

        #region public methods
        public Configuration(Boolean _isImport, Boolean _isPoirot, String _srcFileName, String _cfgFileName, String _tempFolder)
        {
           m_isImport = _isImport;
           m_isPoirot = _isPoirot;
           m_srcFileName = _srcFileName;
           m_cfgFileName = _cfgFileName;
           m_tempFolder  = _tempFolder;
        }

        public void init()
        {
           if (File.Exists(m_cfgFileName))
           {
              ConfigParser parser = new ConfigParser(m_cfgFileName);
              parser.read(ref m_cfgdata);
           }
           else
           {
              // The constant begins with a backslash, so with a StartupPath of C:\App this gives
              // C:\App\Addons\mapping\SdnfCss.xml.
              String defCssMapFile = Application.StartupPath + DEFCSS_FILENAME;

              LogDefs.logger.Debug(defCssMapFile);
              // A default file that does not exist on disk is not assigned, so the property keeps
              // its earlier null value.
              if (File.Exists(defCssMapFile))
              {
                 m_cfgdata.cssMapFile = defCssMapFile;
              }

              
              String defMtrlMapFile = Application.StartupPath + DEFMTRL_FILENAME;

              LogDefs.logger.Debug(defMtrlMapFile);
              if (File.Exists(defMtrlMapFile))
              {
                  m_cfgdata.mtrlMapFile = defMtrlMapFile;
              }
           }
        }

        public void save(String _fileName)
        {
           ConfigParser parser = null;
           // A null name saves to the config file named on the command line. XmlDocument.Save
           // creates that file if init found none.
           if (_fileName != null)
           {
              parser = new ConfigParser(_fileName);
           }
           else
           {
              parser = new ConfigParser(m_cfgFileName);
           }

           parser.write(m_cfgdata);
        }

        public String getSrcFolder()
        {
           String xmlFolder = m_cfgFileName;
           // Cuts the path at the last backslash and puts one back, so C:\data\cfg.xml gives
           // C:\data\. A name with no backslash makes LastIndexOf return -1, which Remove rejects
           // with an ArgumentOutOfRangeException.
           return xmlFolder.Remove(xmlFolder.LastIndexOf('\\')) + "\\";
        }

        #endregion

        #region getters
        public String srcFileName
        {
            get { return m_srcFileName; }
        }

        public String cfgFileName
        {
            get { return m_cfgFileName; }
        }

        public Boolean isImport
        {
            get { return m_isImport; }
        }

        public Boolean isPoirot
        {
            get { return m_isPoirot; }
        }

        public ConfigData configData
        {
            get { return m_cfgdata; }
            set { m_cfgdata = value; }
        }

        public String tempFolder
        {
            get { return m_tempFolder; }
        }
        #endregion

        #region private data
        private String m_srcFileName;
        private String m_cfgFileName;
        private String m_materialFileName;
        private String m_tempFolder;

        private ConfigData m_cfgdata = new ConfigData();

        private readonly Boolean m_isImport;
        private readonly Boolean m_isPoirot; 
        #endregion
    }
}
