/*
 * Reads and writes the XML configuration of a conversion run. The file has a root config element
 * carrying a dev attribute and one child element per setting, each holding its data in a value
 * attribute. One constructor loads a file and parses it into fields. The other copies the settings
 * from a PluginManager and builds a new document, which save writes to disk. The read-only
 * properties expose the fields in both cases.
 */
using System;
using System.Text;
using System.Xml;

using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace DraroNia
{
    class TeklaLinkPrjParser
    {
        private const string CONFIG_TAG = "config";
        private const string SENPRJ_TAG = "nordevan_project";
        private const string NEWPRJNAME_TAG = "new_projectname";
        private const string MODEL_TAG = "model";
        private const string MTRLMAP_TAG = "material_map";
        private const string CSSMAP_TAG = "crosssection_map";
        private const string LOGFILE_TAG = "logfile";
        private const string VALUE_ATR = "value";
        private const string DEV_ATR = "dev";

        string m_esaProject;
        string m_newProjectName;
        PluginManager.NordeVanModel m_nordevanModel = PluginManager.NordeVanModel.Analysis;
        string m_materialMapDb;
        string m_cssMapDb;
        string m_logFile;
        string m_devType;
        /// <summary>
        /// Each constructor builds this document once; save writes whatever it holds.
        /// </summary>
        readonly XmlDocument m_doc;

        /// <summary>
        /// Create a new Configurator
        /// </summary>
        /// <param name="_fileName">configuration xml file path</param>
        public TeklaLinkPrjParser(string _fileName)        
        {
            m_doc = new XmlDocument();
            // Without a resolver, external DTDs and entities named in the file are not fetched
            // while loading.
            m_doc.XmlResolver = null;
            // Load throws on a missing file or malformed XML, and the exception is not caught
            // here.
            m_doc.Load(_fileName);
            readData();
        }
        
        /// <summary>
        /// Construct a new Configurator from a PluginManager
        /// </summary>
        /// <param name="_mgr"></param>
        public TeklaLinkPrjParser(PluginManager _mgr)          
        {
            m_esaProject = _mgr.esaFileName;
            m_newProjectName = _mgr.newProjectName;
            m_nordevanModel = _mgr.modelType;
            m_materialMapDb = _mgr.materialMapFileName;    
            m_cssMapDb = _mgr.cssMapFileName;
            m_logFile = _mgr.logFileName;

            m_doc = new XmlDocument();
            createXmlData();
        }

        /// <summary>
        /// Save configuration to file
        /// </summary>
        /// <param name="_fileName">the xml file path</param>
        public void save(string _fileName) {
            DBCCond.Require(m_doc != null, "Invalid document");
            DBCCond.Require(_fileName != null, "Invalid file name");
            DBCCond.Require(_fileName.Length > 0, "Invalid file name");

            m_doc.Save(_fileName);
        }

        /// <summary>
        /// Read XML Configuration
        /// </summary>
        private void readData()
        {
            // A bare name selects a child of the document node, so only a root element named
            // config matches; anything else fails the invariant.
            XmlElement rootElem = m_doc.SelectSingleNode(CONFIG_TAG) as XmlElement;
            DBCCond.Invariant(rootElem != null, "Invalid configuration");
            // An absent attribute yields an empty string rather than null.
            m_devType = rootElem.GetAttribute(DEV_ATR);

            foreach (XmlNode childNode in rootElem.ChildNodes) {
                // Comments and other non-element children have names starting with "#", so they
                // match no tag and go to the warning branch; elem is only dereferenced for matched
                // element names.
                XmlElement elem = childNode as XmlElement;

                if (childNode.Name == SENPRJ_TAG) {
                    m_esaProject = elem.GetAttribute(VALUE_ATR);

                } else if (childNode.Name == NEWPRJNAME_TAG) {
                    m_newProjectName = elem.GetAttribute(VALUE_ATR);

                } else if (childNode.Name == MODEL_TAG) {
                    // Enum.Parse is case-sensitive here and throws on an empty or unknown value;
                    // accepted values are member names such as "Structural" or "Analysis".
                    m_nordevanModel = (PluginManager.NordeVanModel) Enum.Parse(typeof(PluginManager.NordeVanModel), elem.GetAttribute(VALUE_ATR));
            
                } else if (childNode.Name == MTRLMAP_TAG) {
                    m_materialMapDb = elem.GetAttribute(VALUE_ATR);

                } else if (childNode.Name == CSSMAP_TAG) {
                    m_cssMapDb = elem.GetAttribute(VALUE_ATR);

                } else if (childNode.Name == LOGFILE_TAG) {
                    m_logFile = elem.GetAttribute(VALUE_ATR);

                } else {
                    // Unknown tags are skipped with a warning; if a known tag repeats, its last
                    // occurrence wins.
                    LogDefs.logger.Warn("Unsupported tag inconfiguration : " + childNode.Name);
                    continue;
                }
            }
            // GetAttribute does not return null, so these checks fail only when a tag is missing
            // entirely; the model tag is optional and keeps its Analysis default.
            DBCCond.Ensure(m_esaProject != null, "Invalid configuration file");
            DBCCond.Ensure(m_newProjectName != null, "Invalid configuration file");
            DBCCond.Ensure(m_materialMapDb != null, "Invalid configuration file");
            DBCCond.Ensure(m_cssMapDb != null, "Invalid configuration file");
            DBCCond.Ensure(m_logFile != null, "Invalid configuration file");
        }

        /// <summary>
        /// Create XML document
        /// </summary>
        private void createXmlData()
        {
            // The declaration names Encoding.Unicode, that is UTF-16.
            XmlDeclaration xmldecl = m_doc.CreateXmlDeclaration("1.0", Encoding.Unicode.HeaderName, null);
            m_doc.AppendChild(xmldecl);
            // Children are written in a fixed order, though readData accepts them in any order.
            XmlElement root = m_doc.CreateElement(CONFIG_TAG);

            // No dev attribute is written on the root, and a file saved this way reads back with
            // an empty devType.
            XmlElement child = m_doc.CreateElement(SENPRJ_TAG);
            child.SetAttribute(VALUE_ATR, m_esaProject);
            root.AppendChild(child);
            
            child = m_doc.CreateElement(NEWPRJNAME_TAG);
            child.SetAttribute(VALUE_ATR, m_newProjectName);
            root.AppendChild(child);

            child = m_doc.CreateElement(MODEL_TAG);
            child.SetAttribute(VALUE_ATR, m_nordevanModel.ToString());
            root.AppendChild(child);

            child = m_doc.CreateElement(MTRLMAP_TAG);
            child.SetAttribute(VALUE_ATR, m_materialMapDb);
            root.AppendChild(child);

            child = m_doc.CreateElement(CSSMAP_TAG);
            child.SetAttribute(VALUE_ATR, m_cssMapDb);
            root.AppendChild(child);

            child = m_doc.CreateElement(LOGFILE_TAG);
            child.SetAttribute(VALUE_ATR, m_logFile);
            root.AppendChild(child);

            // The root is appended after the declaration, which must come first in the document.
            m_doc.AppendChild(root);
        }

        #region getter/setter
        public string esaProject { 
            get { return m_esaProject; }
        }

        public string newProjectName {
            get { return m_newProjectName; }
        }

        public PluginManager.NordeVanModel model {
            get { return m_nordevanModel; }
        }

        public string materialMapDb {
            get { return m_materialMapDb; }
        }

        public string crossSectionMapDb {
            get { return m_cssMapDb; }
        }

        public string logFile {
            get { return m_logFile; }
        }

        public string devType {
            get { return m_devType; }
        }
        #endregion
    }
}
