/*
 * Holds the settings of one conversion run and drives it. The constructor picks default material
 * and cross-section map files next to the executable. openTortetraProject loads a project from an
 * XML file into m_project, and importModelToTekla hands that project to a TeklaModelConvertor
 * bound to a freshly connected Tekla model. The two steps must run in that order, since the import
 * requires a loaded project. The other settings are plain properties, which TeklaLinkPrjParser
 * copies when it builds a configuration document. Failures are logged through LogDefs instead of
 * being thrown to the caller.
 */
using System;

using System.Windows.Forms;
using System.IO;

using log4net;
using log4net.Config;

using WELBENEX.Tools.Logger;
using WELBENEX.Tools.DBC;

using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

using WELBENEX.Structure;
using WELBENEX.Export;

namespace DraroNia
{
    class PluginManager
    {
        private const string DEFCSS_FILENAME = "\\Addons\\mapping\\TkCssECEN.xml";
        private const string DEFMTRL_FILENAME = "\\Addons\\mapping\\TkMaterialECEN.xml";
        private const string TEKLA_SUPPORTED_VERSION = "Unknow version";
        /// <summary>
        /// Kind of model the run targets; TeklaLinkPrjParser stores it by member name, so renaming
        /// a member changes which configuration values are accepted.
        /// </summary>
        public enum NordeVanModel { Structural, Analysis };

        string m_esaFileName;
        string m_newProjectName;
        ProjectInfo m_project;
        string m_mtrlMapFileName;
        string m_cssMapFileName;
        string m_logFileName;
        string m_devType;
        Model m_teklaModel;

        /// <summary>
        /// Analysis is the default here and is restored by clear().
        /// </summary>
        NordeVanModel m_modelType = NordeVanModel.Analysis;
        string m_actualTeklaLinkPrj = "";


        /// <summary>
        /// Instanciate a new PluginManager object
        /// </summary>
        public PluginManager()
        {
            // StartupPath has no trailing separator and the constant starts with one, so "C:\App"
            // becomes "C:\App\Addons\mapping\TkMaterialECEN.xml"; when the file is absent the
            // field stays null.
            string fileNameMaterial = Application.StartupPath + DEFMTRL_FILENAME;
            if (File.Exists(fileNameMaterial)) {
                m_mtrlMapFileName = fileNameMaterial;
            }
            
            string fileNameCss = Application.StartupPath + DEFCSS_FILENAME;
            if (File.Exists(fileNameCss)) {
                m_cssMapFileName = fileNameCss;
            }
        }

        /// <summary>
        /// Clear all data
        /// </summary>
        private void clear()
        {
            // Resets the run settings; m_newProjectName, m_devType, m_teklaModel and
            // m_actualTeklaLinkPrj keep their values.
            m_esaFileName = null;
            m_project = null;
            m_mtrlMapFileName = null;
            m_cssMapFileName = null;
            m_logFileName = null;
            m_modelType = NordeVanModel.Analysis;
        }
        
        /// <summary>
        /// Open a xml config file
        /// </summary>
        /// <param name="_fileName">the xml file path</param>
        /// <returns>True for success</returns>
        public bool openPluginData(string _fileName)
        {
            return false;
        }
        
        /// <summary>
        /// Open a Tortetra projet
        /// </summary>
        /// <param name="_fileName">the ESA or EGT file path</param>
        /// <returns>True for success</returns>
        public bool openTortetraProject(string _fileName)
        {
            DBCCond.Require(_fileName != null, "Invalid argument. FileName must be correct.");
            DBCCond.Require(_fileName.Length > 0, "Invalid argument. FileName must be correct.");

            bool rc = false;
            try {
                // import file to project
                ExportMgr.importFromXml(ref m_project, _fileName);                
                rc = true;

            } catch (Exception e) {
                // Any failure is logged and reported as false, so callers must check the result
                // before importing.
                LogDefs.logger.Error(e);
                rc = false;
            }
            return rc;
        }

        /// <summary>
        /// Import the Tortetra model to Tekla
        /// </summary>
        /// <param name="_newPrjName">the Tekla project name</param>
        public void importModelToTekla(string _newPrjName) {
            // Call openTortetraProject successfully first, since the conversion needs a loaded
            // project.
            DBCCond.Require(m_project != null , "Project must be valid.");
            
            try {
                // connect to Tekla
                m_teklaModel = new Model();                
                if (m_teklaModel.GetConnectionStatus()) {
                    DBCCond.Invariant(m_project != null, "project must be loaded");
                    
                    TeklaModelConvertor conv = new TeklaModelConvertor(m_teklaModel);
                    conv.importDataToTekla(m_project);
                } else {
                    // A failed connection is only logged; unlike the exception path below, it
                    // shows no report to the user.
                    LogDefs.logger.Fatal("Can't connect to Tekla Structures");
                }

            } catch (Exception e) {
                // Every exception in this block, including ones thrown by the conversion, is
                // logged with this message before the report is shown.
                LogDefs.logger.Fatal("Tekla Struction is not running"); 
                LogDefs.logger.Fatal(e);
                Report.Error(1, "Failed to load project.");
            }
        }

        public String esaFileName {
            get { return m_esaFileName; }
            set { m_esaFileName = value; }
        }

        public String newProjectName {
            get { return m_newProjectName; }
            set { m_newProjectName = value; }
        }

        /// <summary>
        /// Read-only; only openTortetraProject assigns it.
        /// </summary>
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

        public string actualTeklaLinkPrj
        {
            get { return m_actualTeklaLinkPrj; }
            set { m_actualTeklaLinkPrj = value; }
        }

        /// <summary>
        /// Returns the fixed constant, whatever Tekla model is connected.
        /// </summary>
        public String teklaSupportedVersion {
            get { return TEKLA_SUPPORTED_VERSION; }
        }

        
    }
}
