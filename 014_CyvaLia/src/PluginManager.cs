/*
 * Drives a single run of the converter. init parses the command line and builds the configuration,
 * and execute then picks import or export by the config flag and saves the config afterwards.
 * Import reads quick project info, then either maps materials automatically or shows the import
 * dialog. convert2EsaData parses the source, maps materials and writes the XML file. Export loads
 * the export XML into m_data, which convert2EtabsData writes back over the source file. init must
 * run first, because m_config stays null without it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WELBENEX.Mapping;
using WELBENEX.Export;
using WELBENEX.Structure;
using WELBENEX.Tools.Logger;

namespace CyvaLia
{
    class PluginManager
    {
        public PluginManager()
        {
        }

        public void init(string[] _args)
        {
            CmdArgumetParser cmdParser = new CmdArgumetParser(_args);

            // A failed parse leaves m_config null; Program checks for that before using config in
            // its error handler.
            m_isCorrectAction = cmdParser.parse();

            if (m_isCorrectAction)
            {
                m_config = new Configuration(cmdParser.IsImport,
                                             cmdParser.IsPoirot,
                                             cmdParser.srcFileName,
                                             cmdParser.cfgFileName,
                                             cmdParser.materialFileName);
                // Runs only after a successful parse, so every later method can use m_config.
                m_config.init();
            }
        }

        /// <summary>
        /// Reads the source model, maps its materials and writes CyvaLia.import.xml into the
        /// source folder. Returns false if the material dialog is not confirmed, in which case no
        /// file is written. Also returns false if the size warning is dismissed other than by OK or
        /// Abort; then an empty project is written.
        /// </summary>
        public Boolean convert2EsaData()
        {
            System.IO.FileStream srcFile = new System.IO.FileStream(m_config.srcFileName, System.IO.FileMode.Open);
            EtabsParser eParser = new EtabsParser(srcFile);

            // Built before the branch, although only the normal path reads the material container.
            EtabsMapParser mapping = new EtabsMapParser(m_config.materialFileName);
            Boolean result = false;
            if (m_config.isPoirot)
            {
                //
                // G E N E R I C
                //

                List<EtabsMaterialMap> mtrlsMaps = eParser.readMaterials();
                // Maps every source material to one fixed steel material, so no dialog is needed
                // in this mode.
                foreach (EtabsMaterialMap map in mtrlsMaps)
                {
                    map.esaMaterial = "S 235";
                    map.esaCatalogId = 1;
                    map.materialType = "Steel";
                    map.nationalCode = "EC- EN";
                }
                // readData takes a List<MaterialMapImpl>, so each map is added to a list of that
                // type.
                List<MaterialMapImpl> mapListTemp = new List<MaterialMapImpl>();
                foreach (EtabsMaterialMap map in mtrlsMaps)
                {
                    mapListTemp.Add(map);
                }
                eParser.readData(mapListTemp);

                m_data = eParser.data;
                ExportMgr.exportToXml(m_data, m_config.getSrcFolder() + "CyvaLia.import.xml", ExportMgr.ActionType.ACTION_IMPORT);
                result = true;
            }
            else // NORMAL
            {
                MaterialSelectEqDlg dlg = new MaterialSelectEqDlg(eParser.readMaterials(), mapping.readMtrlContainer());
                // When the dialog is not confirmed, result stays false and no file is written.
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    (eParser as EtabsParser).readData(dlg.convertedMaterials);
                    m_data = eParser.data;

                    if (isPrjToBigForImportInNordeVan())
                    {
                        ImportLimitErrorDlg info = new ImportLimitErrorDlg();
                        // The three outcomes: OK writes the full model, Abort writes an empty
                        // ProjectInfo and reports success, any other answer writes an empty
                        // ProjectInfo and reports failure.
                        DialogResult dr = info.ShowDialog();

                        if (DialogResult.OK == dr)
                        {
                            ExportMgr.exportToXml(m_data, m_config.getSrcFolder() + "CyvaLia.import.xml", ExportMgr.ActionType.ACTION_IMPORT);
                            result = true;
                        }
                        else if (DialogResult.Abort == dr)
                        {
                            ExportMgr.exportToXml(new ProjectInfo(), m_config.getSrcFolder() + "CyvaLia.import.xml", ExportMgr.ActionType.ACTION_IMPORT);
                            result = true;
                        }
                        else
                        {
                            ExportMgr.exportToXml(new ProjectInfo(), m_config.getSrcFolder() + "CyvaLia.import.xml", ExportMgr.ActionType.ACTION_IMPORT);
                            result = false;
                        }
                    }
                    else
                    {
                        ExportMgr.exportToXml(m_data, m_config.getSrcFolder() + "CyvaLia.import.xml", ExportMgr.ActionType.ACTION_IMPORT);
                        result = true;
                    }
                }
            }
            srcFile.Close();
            eParser = null;
            srcFile = null;
            return result;
        }

        public void convert2EtabsData()
        {
            // FileMode.Create truncates the existing source file before writing. m_data must
            // already be set, by the export path or through the data setter.
            System.IO.FileStream fileContainer = new System.IO.FileStream(m_config.srcFileName, System.IO.FileMode.Create);
            EtabsParser eParser = new EtabsParser(fileContainer);
            eParser.writeData(m_data);
            fileContainer.Close();
        }

        public void execute()
        {
            if (m_config.isImport)
            { convert2EsaGui(); }
            else
            { convert2EtabsGui(); }

            // Saves after either branch, with a null argument.
            m_config.save(null);
        }

        public bool isCorrectAction
        {
            get { return m_isCorrectAction; }
        }
        public ProjectInfo data
        {
            set { m_data = value; }
            get { return m_data; }
        }

        public Configuration config
        {
            get { return m_config; }
        }

        #region Private methods

        private void convert2EsaGui()
        {
            QuickProjectInfo projInfo = null;

            #region LOG
            //
            // L O G
            //
            Report.Info(1, "Import ETABS to JalvaVex");
            Report.Info(1, "Project file: {0}", m_config.srcFileName);
            #endregion // LOG

            System.IO.FileStream filestr = new System.IO.FileStream(m_config.srcFileName, System.IO.FileMode.Open);
            EtabsParser eParser = new EtabsParser(filestr);
            // The stream is closed right after the quick info is read; later steps open the file
            // again for themselves.
            projInfo = eParser.readQuickInfo();
            filestr.Close();

            if (m_config.isPoirot)
            {
                // Goes through the shared instance in Program and returns before any dialog, so no
                // report is shown in this mode.
                Program.m_mgr.convert2EsaData();
                return;
            }

            ImportDlg dlg = new ImportDlg(projInfo);

            if (DialogResult.OK == dlg.ShowDialog())
            {
                // The report shows whatever the validator's appender has captured up to this
                // point.
                ReportDlg reportDialog = new ReportDlg(m_validator);
                reportDialog.ShowDialog();
            }

        }


        private void convert2EtabsGui()
        {
            #region LOG
            //
            // L O G
            //
            Report.Info(1, "Export from JalvaVex to ETABS");
            #endregion // LOG

            String graphDbFile = m_config.getSrcFolder() + "CyvaLia.export.xml";
            // Fills m_data by reference from the export XML in the source folder.
            ExportMgr.importFromXml(ref m_data, graphDbFile);

            ExportDlg dlg = new ExportDlg();
            if (DialogResult.OK == dlg.ShowDialog())
            {
                ReportDlg reportDialog = new ReportDlg(m_validator);
                reportDialog.ShowDialog();
            }
        }

        /// <summary>
        /// True when beams exceed 2000, slabs exceed 2000, or both exceed 1000. For example, 1500
        /// beams with 1200 slabs gives true, and 1500 beams with 800 slabs gives false.
        /// </summary>
        private bool isPrjToBigForImportInNordeVan()
        {
            if (m_data.beams.Count > 2000)
            {
                return true;
            }
            if (m_data.slabs.Count > 2000)
            {
                return true;
            }
            if ((m_data.beams.Count > 1000)
                && (m_data.slabs.Count > 1000))
            {
                return true;
            }
            return false;


        }
        #endregion // Private mehtoes

        #region members

        private Configuration m_config;

        private ProjectInfo m_data;

        private Boolean m_isCorrectAction;
        /// <summary>
        /// Created with the manager; the Validator constructor registers its memory appender for
        /// report logging.
        /// </summary>
        private Validator m_validator = new Validator();
        #endregion // members
    }
}
