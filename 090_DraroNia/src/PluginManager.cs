/*
 * Holds the settings for one import run and drives it: map file paths found at construction,
 * options set through properties, and the loaded project data. openTortetraProject must succeed
 * first so that m_project is filled. importModelToTekla then connects to a running Tekla
 * Structures model and passes that project to TeklaModelConvertor. Failures are logged rather than
 * thrown to the caller, and openTortetraProject reports them through its return value.
 */
using System;
using System.IO;
using WELBENEX.Structure;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;
using Tekla.Structures.Model;
using System.Windows.Forms;

namespace DraroNia {
	class PluginManager {
		
		//Enum         
        public enum NordeVanModel {
            Structural,
            Analysis
        }
		
        private String m_esaFileName;
        private String m_newProjectName;
        /// <summary>
        /// Filled only by openTortetraProject, and stays null until an import succeeds.
        /// </summary>
        private ProjectInfo m_project;
        private String m_mtrlMapFileName;
        private String m_cssMapFileName;
        private String m_logFileName;
		private String m_devType;
        
		private Model m_teklaModel;
        
		//Default file name
        private const string DEFCSS_FILENAME =   "\\Addons\\mapping\\TkCssECEN.xml";
        private const string DEFMTRL_FILENAME = "\\Addons\\mapping\\TkMaterialECEN.xml";
        
		//defaut data
	    private const string TEKLA_SUPPORTED_VERSION = "Unknow version";
		
        private NordeVanModel m_modelType = NordeVanModel.Analysis;
        /// <summary>
        /// Starts empty rather than null, unlike the other string settings.
        /// </summary>
        private string m_actualTeklaLinkPrj = "";

        //CTOR
		public PluginManager() {
			
			// Each map path is set only when the default file exists under the executable's
			// folder. Otherwise it stays null until set through its property.
			string fileName = Application.StartupPath + DEFMTRL_FILENAME;
            if (File.Exists(fileName)) {
				m_mtrlMapFileName = fileName;
            }
			
			fileName = Application.StartupPath + DEFCSS_FILENAME;
            if (File.Exists(fileName)) {
				m_cssMapFileName = fileName;
            }
		}
		
		private void clear() {
			m_esaFileName = null;
			m_project = null;
			m_mtrlMapFileName = null;
			m_cssMapFileName = null;
			m_logFileName = null;
			m_modelType = NordeVanModel.Analysis;
		}
		
		public bool openPluginData(string _fileName) {
            return false;
		}
		
		public bool openTortetraProject(string _fileName) {

            DBCCond.Require(!(_fileName == null), "Invalid argument. FileName must be correct.");
			DBCCond.Require(_fileName.Length > 0, "Invalid argument. FileName must be correct.");

			bool bRet = false;
			try {
                // The field is passed by ref so the import can fill or replace the project in
                // place. If the import throws, the catch branch returns false.
                WELBENEX.Export.ExportMgr.importFromXml(ref m_project, _fileName);
				bRet = true;
			} catch (Exception e) {
				LogDefs.logger.Error(e);
				bRet = false;
			}
			
			return bRet;
		}
        
		public void importModelToTekla(string _newPrjName) {

            // openTortetraProject must have succeeded first.
            DBCCond.Require(m_project != null, "Project must be valid.");

            try {
				// A new Model is created on every call. When GetConnectionStatus is false, no
				// running Tekla Structures instance was reached and nothing is imported.
				m_teklaModel = new Model();
				
				if (m_teklaModel.GetConnectionStatus()) { 

				WELBENEX.Tools.DBC.DBCCond.Invariant(m_project != null, "project must be loaded");

                    TeklaModelConvertor converter = new TeklaModelConvertor(m_teklaModel);
                    converter.importDataToTekla(m_project);
                }
				else {
					LogDefs.logger.Fatal("Can't connect to Tekla Structures");
				}
			}
			catch (Exception e) {
				// Any exception from connecting or converting ends here, so the caller gets no
				// exception and must rely on the log and the report.
				LogDefs.logger.Fatal("Tekla Struction is not running");
				LogDefs.logger.Fatal(e);
				Report.Error(1, "Failed to load project.");
			}
		}
		
		//PROPERTIES
		public String esaFileName {
			get { return m_esaFileName; }
			set { m_esaFileName = value; }
		}
		
		public String newProjectName {
			get { return m_newProjectName; }
			set { m_newProjectName = value; }
		}
		
		public ProjectInfo project {
			get { return m_project; }
		}
		
		public String materialMapFileName {
			get { return m_mtrlMapFileName; }
			set { m_mtrlMapFileName = value; }
		}
		
		public String cssMapFileName {
			get { return m_cssMapFileName; }
			set { m_cssMapFileName = value; }
		}
		
		public String logFileName {
			get { return m_logFileName; }
			set { m_logFileName = value; }
		}
		
		public String devType {
			get { return m_devType; }
			set { m_devType = value; }
		}
		
		public NordeVanModel modelType {
			get { return m_modelType; }
			set { m_modelType = value; }
		}
		
		public string actualTeklaLinkPrj {
			get { return m_actualTeklaLinkPrj; }
			set { m_actualTeklaLinkPrj = value; }
		}

		public string teklaSupportedVersion {
			get { return TEKLA_SUPPORTED_VERSION; }
		}
	}
}
