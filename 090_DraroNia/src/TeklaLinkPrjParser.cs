/*
 * Reads and writes the link project configuration, an XML file whose root element config carries
 * an optional dev attribute and one child per setting. Each child stores its text in a value
 * attribute. The file constructor loads an existing document and parses it into fields. The
 * PluginManager constructor copies the manager's settings and builds a fresh document, which save
 * then writes to disk. Values are exposed only through read-only properties, so a parser holds one
 * snapshot and does not follow later changes to the manager.
 */
using System;
using System.Text;
using System.Xml;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace DraroNia {
	class TeklaLinkPrjParser {

        //TAG
        const string CONFIG_TAG		    = "config";
		const string SENPRJ_TAG		    = "nordevan_project";
		const string NEWPRJNAME_TAG	    = "new_projectname";
		const string MODEL_TAG		    = "model";
		const string MTRLMAP_TAG	    = "material_map";
		const string CSSMAP_TAG		    = "crosssection_map";
		const string LOGFILE_TAG        = "logfile";
        
        //ATTRIBUTE
        const string VALUE_ATR = "value";
		const string DEV_ATR = "dev";

		private string m_esaProject;
		private string m_newProjectName;
		private string m_materialMapDb;
		private string m_cssMapDb;
        private string m_logFile;
		private string m_devType;
        private PluginManager.NordeVanModel m_nordevanModel = PluginManager.NordeVanModel.Analysis;
        /// <summary>
        /// Set once in either constructor, then used by readData, createXmlData and save.
        /// </summary>
        private readonly XmlDocument m_doc;

        //CTOR
        public TeklaLinkPrjParser(string _fileName) {
            m_doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that the file
            // refers to.
            m_doc.XmlResolver = null;
            m_doc.Load(_fileName);
            readData();
        }

        /// <summary>
        /// devType is not copied, so the document built here has no dev attribute and devType
        /// returns null on this instance.
        /// </summary>
        public TeklaLinkPrjParser(PluginManager _mgr) {
            m_esaProject = _mgr.esaFileName;
            m_newProjectName = _mgr.newProjectName;
			m_nordevanModel = _mgr.modelType;
            m_materialMapDb = _mgr.materialMapFileName;
            m_cssMapDb = _mgr.cssMapFileName;
            m_logFile = _mgr.logFileName;
           
            m_doc = new XmlDocument();

            createXmlData();
        }

        //METHODS
        public void save(string _fileName) {
            DBCCond.Require(m_doc != null, "Invalid document");
            DBCCond.Require(_fileName != null, "Invalid file name");
            DBCCond.Require(_fileName.Length > 0, "Invalid file name");

            // Overwrites any existing file at that path.
            m_doc.Save(_fileName);
        }

        //METHODS
        private void readData() {
            // SelectSingleNode on the document with a bare name matches only a root element named
            // config. Any other root leaves confEl null.
            XmlElement confEl = m_doc.SelectSingleNode(CONFIG_TAG) as XmlElement;
            DBCCond.Invariant(confEl != null, "Invalid configuration");
			m_devType = confEl.GetAttribute(DEV_ATR);
			
            // Non-element children such as comments or text have names like #comment, so they fall
            // to the warning branch and are skipped. A repeated tag overwrites the earlier value.
            foreach (XmlNode node in confEl.ChildNodes) {
                XmlElement el = node as XmlElement;
                if (node.Name == SENPRJ_TAG) { 
                    // GetAttribute returns an empty string when the attribute is missing, so a tag
                    // without value still counts as present. The checks after the loop fail only
                    // when a tag is absent.
                    m_esaProject = el.GetAttribute(VALUE_ATR);
                }
                else if (node.Name == NEWPRJNAME_TAG) {
                    m_newProjectName = el.GetAttribute(VALUE_ATR); 
                }
                else if (node.Name == MODEL_TAG) {
                    // Enum.Parse is case-sensitive here and throws on a value that is not a member
                    // name. For example, value="analysis" fails, while "Analysis" gives
                    // NordeVanModel.Analysis.
                    m_nordevanModel =  (PluginManager.NordeVanModel)Enum.Parse(typeof(PluginManager.NordeVanModel), el.GetAttribute(VALUE_ATR));
                }
                else if (node.Name == MTRLMAP_TAG) {
                    m_materialMapDb = el.GetAttribute(VALUE_ATR); 
                }
                else if (node.Name == CSSMAP_TAG) {
                    m_cssMapDb = el.GetAttribute(VALUE_ATR); 
                }
                else if (node.Name == LOGFILE_TAG) {
                    m_logFile = el.GetAttribute(VALUE_ATR); 
                }
                else {
                    LogDefs.logger.Warn("Unsupported tag inconfiguration : " + node.Name);
                }
            }

            //assert
            DBCCond.Ensure(m_esaProject != null, "Invalid configuration file");
            DBCCond.Ensure(m_newProjectName != null, "Invalid configuration file");
            DBCCond.Ensure(m_materialMapDb != null, "Invalid configuration file");
            DBCCond.Ensure(m_cssMapDb != null, "Invalid configuration file");
            DBCCond.Ensure(m_logFile != null, "Invalid configuration file");

        }

        private void createXmlData() {
            // The declaration names UTF-16 as the encoding, and it is appended before the root
            // element so it comes first in the document.
            XmlDeclaration dec = m_doc.CreateXmlDeclaration("1.0", Encoding.Unicode.HeaderName, null);
            m_doc.AppendChild(dec);

            XmlElement configEl = m_doc.CreateElement(CONFIG_TAG);
            XmlElement el = m_doc.CreateElement(SENPRJ_TAG);
            el.SetAttribute(VALUE_ATR, m_esaProject);
            configEl.AppendChild(el);

            el = m_doc.CreateElement(NEWPRJNAME_TAG);
            el.SetAttribute(VALUE_ATR, m_newProjectName);
            configEl.AppendChild(el);

            el = m_doc.CreateElement(MODEL_TAG);
            el.SetAttribute(VALUE_ATR, m_nordevanModel.ToString());
            configEl.AppendChild(el);

            el = m_doc.CreateElement(MTRLMAP_TAG);
            el.SetAttribute(VALUE_ATR, m_materialMapDb);
            configEl.AppendChild(el);

            el = m_doc.CreateElement(CSSMAP_TAG);
            el.SetAttribute(VALUE_ATR, m_cssMapDb);
            configEl.AppendChild(el);

            el = m_doc.CreateElement(LOGFILE_TAG);
            el.SetAttribute(VALUE_ATR, m_logFile);
            configEl.AppendChild(el);

            // The root is attached last, after all six children, giving the layout that readData
            // expects.
            m_doc.AppendChild(configEl);
        }


        //PROPERTIES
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
	}
}
