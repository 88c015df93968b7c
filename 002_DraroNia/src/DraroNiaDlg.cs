/*
 * A settings dialog that edits import options held on Program.manager, opens and imports a
 * project, and shows a filtered report of logged messages. Each text box and the model combo copy
 * their value into Program.manager as it changes, and fillData and clear push values the other
 * way. Validator owns a log4net MemoryAppender handed to LogDefs.initReport. After each open or
 * import, and whenever a filter box is toggled, regenerateReport rebuilds the report from that
 * appender and shows it as HTML, or as plain text when no browser document exists. Settings files
 * are read and written through TeklaLinkPrjParser.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Diagnostics;
using WELBENEX.Tools.Logger;
using log4net.Core;
using log4net.Layout;
using log4net.Appender;

namespace DraroNia
{
    public class DraroNiaDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Wraps the memory appender that captures report events and turns them, filtered by level,
        /// into an XML document for regenerateReport.
        /// </summary>
        class Validator
        {
            /// <summary>
            /// Declared as IAppender but always created as a MemoryAppender; createReportXml and
            /// clear cast it back and skip their work if the cast fails.
            /// </summary>
            private IAppender m_appender;

            public Validator()
            {
                m_appender = new MemoryAppender();
                // The appender is handed to LogDefs.initReport here; the events it captures are
                // the only source that createReportXml reads.
                LogDefs.initReport(true, m_appender);
            }
            /// <summary>
            /// Builds the text as the layout's Header, then each kept event formatted by the
            /// layout, then the layout's Footer, and parses the result. Header and footer must
            /// therefore wrap the events into one well-formed XML document, or LoadXml throws. If
            /// the appender is not a MemoryAppender, an empty document with no root is returned.
            /// </summary>
            public XmlDocument createReportXml(bool _showInfo, bool _showWarn, bool _showError)
            {
                XmlDocument doc = new XmlDocument();
                MemoryAppender reportAppender = m_appender as MemoryAppender;
                if (reportAppender != null)
                {
                    String xmlReportTxt = null;
                    log4net.Layout.ILayout layout = reportAppender.Layout;
                    LoggingEvent[] evtLst = reportAppender.GetEvents();
                    StringWriter tmpWriter = new StringWriter();
                    xmlReportTxt = layout.Header;
                    foreach (LoggingEvent evt in evtLst)
                    {
                        // The effective level comes from reportLevel, so a message logged at Info
                        // but marked as a warning is filtered by the warning flag.
                        Level level = reportLevel(evt);
                        // Only Info, Warn and Error events can pass; any other level is dropped
                        // whatever the flags say. With all three flags false, the document holds
                        // only the header and footer.
                        if ((level == Level.Info && _showInfo == true) ||
                            (level == Level.Warn && _showWarn == true) ||
                            (level == Level.Error && _showError == true))
                        {
                            // Events are appended in the order GetEvents returns them, so report
                            // lines keep their logging order.
                            layout.Format(tmpWriter, evt);
                        }
                    }
                    xmlReportTxt += tmpWriter.ToString();
                    xmlReportTxt += layout.Footer;
                    doc.LoadXml(xmlReportTxt);
                }
                else
                {
                    LogDefs.logger.Error("Invalid appender class.");
                }
                return doc;
            }
            /// <summary>
            /// Report writes every message at Info level; the message's type attribute tells
            /// warnings and errors apart.
            /// </summary>
            private static Level reportLevel(LoggingEvent _evt)
            {
                string message = _evt.RenderedMessage;
                // The marker is matched as a plain substring of the rendered message. The warning
                // test runs first, so a message carrying both markers is reported as a warning.
                if (message.Contains("type=\"" + ReportDefs.MESSAGE_WARN_VAL + "\""))
                {
                    return Level.Warn;
                }
                if (message.Contains("type=\"" + ReportDefs.MESSAGE_ERROR_VAL + "\""))
                {
                    return Level.Error;
                }
                // With neither marker present, the event keeps the level it was logged with.
                return _evt.Level;
            }
            /// <summary>
            /// Drops every captured event so that the next report shows only messages logged
            /// afterwards; the handlers call it before each project open.
            /// </summary>
            public void clear()
            {
                MemoryAppender reportAppender = m_appender as MemoryAppender;
                if (reportAppender != null)
                {
                    reportAppender.Clear();
                }
            }

            public log4net.Appender.IAppender reportAppender
            {
                get { return m_appender; }
            }
        }
        /// <summary>
        /// Appended to the executable's directory by openMapEditor when looking for the editor.
        /// </summary>
        private const string MAPEDITOR_FILENAME = "NordeVanMapDbEditor.exe";
        private Validator m_validator;
        /// <summary>
        /// Created lazily by regenerateReport only when the web box has no Document, then reused
        /// for later reports.
        /// </summary>
        private TextBox m_reportBox;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Button MaterialMapSelectBtn;
        private Button CssMapFileSelectBtn;
        private Button LoadToTeklaBtn;
        private GroupBox groupBox1;
        private Button EditCssDbBtn;
        private Button EditMtrlDbBtn;
        private GroupBox groupBox2;
        private Button CloseBtn;
        private Label label6;
        private TextBox LogFileNameEdt;
        private Button SelLogFileBtn;
        private CheckBox LogErrorCheck;
        private CheckBox LogWarningCheck;
        private CheckBox LogInfoCheck;
        private GroupBox groupBox3;
        private TextBox MtrlMapFileNameEdt;
        private TextBox CssMapFileNameEdt;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private TextBox TortetraEnFileNameEdt;
        private Button TortetraEnProjectOpenBtn;
        private TextBox TeklaPrjNameEdt;
        private ComboBox TortetraEnModelCombo;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private WebBrowser ReportLogWebBox;

        /// <summary>
        /// initComponent must fill the combo before clear selects Program.manager.modelType,
        /// because SelectedItem only matches an item already in the list. The validator is created
        /// before anything that can log to or regenerate the report.
        /// </summary>
        public DraroNiaDlg()
        {
            InitializeComponent();
            m_validator = new Validator();
            initComponent();
            this.clear();
            // clear has emptied these boxes; the stored map file names are put back, and the
            // TextChanged handlers write the same values into the manager again.
            this.MtrlMapFileNameEdt.Text = Program.manager.materialMapFileName;
            this.CssMapFileNameEdt.Text = Program.manager.cssMapFileName;
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CheckAndShowIfSettingModif();
            // With no current settings path, the next Save asks for a file name instead of
            // overwriting the previous one.
            Program.manager.actualTeklaLinkPrj = "";
            // Emptying the boxes also blanks the matching manager fields through their TextChanged
            // handlers, wherever the text actually changes.
            this.clear();
        }
        private void CloseBtn_Click(object sender, EventArgs e)
        {
            this.CheckAndShowIfSettingModif();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CheckAndShowIfSettingModif();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void TortetraEnProjectOpenBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.FilterIndex = 1;
            openFileDlg.Multiselect = false;
            openFileDlg.Filter = "Tortetra to Tekla files (*.s2t)|*.s2t";
            openFileDlg.CheckFileExists = true;
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {

                // Cleared before opening, so the report shows only messages from this attempt.
                m_validator.clear();
                // open project and check data.
                if (Program.manager.openTortetraProject(openFileDlg.FileName))
                {
                    // Setting the box also stores the path in Program.manager.esaFileName through
                    // its TextChanged handler.
                    TortetraEnFileNameEdt.Text = openFileDlg.FileName;
                    regenerateReport();
                }
                else
                {
                    // The failure is logged through Report so that it appears in the regenerated
                    // report like any other error.
                    Report.Error(1u, "JalvaVex project cannot be loaded", new object[0]);
                    regenerateReport();
                }
                
            }
        }

        private void LoadToTeklaBtn_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Only a non-empty project path is required; nothing runs otherwise and the cursor is
            // simply restored.
            if (checkInputData())
            {
                // clear report msg
                m_validator.clear();
                // open project and check data.
                if (Program.manager.openTortetraProject(TortetraEnFileNameEdt.Text))
                {
                    regenerateReport();
                }
                else
                {
                    Report.Error(1u, "JalvaVex project cannot be loaded", new object[0]);
                    regenerateReport();
                    // The wait cursor is restored on this early return as well as at the end.
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // copy data
                Program.manager.modelType = (PluginManager.NordeVanModel)(Enum.Parse(typeof(PluginManager.NordeVanModel), TortetraEnModelCombo.SelectedItem.ToString()));
                Program.manager.importModelToTekla(TeklaPrjNameEdt.Text);
                // The appender is not cleared between opening and importing, so this report shows
                // messages from both steps.
                regenerateReport();
            }
            Cursor.Current = Cursors.Default;
        }

        private void MaterialMapSelectBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.FilterIndex = 1;
            openFileDlg.Multiselect = false;
            openFileDlg.Filter = "xml map files (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDlg.CheckFileExists = true;
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                // The TextChanged handler copies the chosen path into
                // Program.manager.materialMapFileName.
                MtrlMapFileNameEdt.Text = openFileDlg.FileName;
            }
        }

        private void CssMapFileSelectBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.FilterIndex = 1;
            openFileDlg.Multiselect = false;
            openFileDlg.Filter = "xml map files (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDlg.CheckFileExists = true;
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                CssMapFileNameEdt.Text = openFileDlg.FileName;
            }
        }

        private void EditMtrlDbBtn_Click(object sender, EventArgs e)
        {
            // An empty box is allowed; openMapEditor then starts the editor with no file argument.
            openMapEditor(MtrlMapFileNameEdt.Text);
        }

        private void EditCssDbBtn_Click(object sender, EventArgs e)
        {
             openMapEditor(CssMapFileNameEdt.Text);
        }

        private void LogErrorCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling any filter rebuilds the report from the events still held in the appender;
            // nothing is logged again.
            regenerateReport();
        }

        private void LogWarningCheck_CheckedChanged(object sender, EventArgs e)
        {
            regenerateReport();
        }

        private void LogInfoCheck_CheckedChanged(object sender, EventArgs e)
        {
            regenerateReport();
        }

        private void SelLogFileBtn_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.FilterIndex = 1;
            saveFileDlg.Filter = "Log file (*.txt)|*.txt";
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                // Only the name is chosen here. The file itself is written when a report is
                // rendered, and the TextChanged handler stores the name in the manager.
                LogFileNameEdt.Text = saveFileDlg.FileName;
            }
        }

        private void ReportLogWebBox_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs after every completed page load, so the file is overwritten with the text of
            // whatever report is currently shown, filtered by the check boxes.
            if (LogFileNameEdt.Text.Length > 0)
            {
                System.IO.File.WriteAllText(LogFileNameEdt.Text, ReportLogWebBox.Document.Body.InnerText);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "Tortetra to Tekla setting (*.sts)|*.sts";
            openFileDlg.FilterIndex = 1;
            openFileDlg.Multiselect = false;
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                // The parser reads the chosen file. Its values go into the manager first, and
                // fillData then copies the manager into the controls.
                TeklaLinkPrjParser prjParser = new TeklaLinkPrjParser(openFileDlg.FileName);
                Program.manager.actualTeklaLinkPrj = openFileDlg.FileName;
                Program.manager.esaFileName = prjParser.esaProject;
                Program.manager.newProjectName = prjParser.newProjectName;
                Program.manager.modelType = prjParser.model;
                Program.manager.materialMapFileName = prjParser.materialMapDb;
                Program.manager.cssMapFileName = prjParser.crossSectionMapDb;
                Program.manager.logFileName = prjParser.logFile;
                Program.manager.devType = prjParser.devType;
                fillData();
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The parser takes its values from the manager's current state, which the text boxes
            // keep up to date as they change.
            TeklaLinkPrjParser parser = new TeklaLinkPrjParser(Program.manager);
            // Without a current settings path, the user is asked for one. Cancelling saves nothing
            // and leaves the path empty; after an OK, later Saves reuse the path without asking.
            if (Program.manager.actualTeklaLinkPrj.Length == 0)
            {
                SaveFileDialog saveFileDlg = new SaveFileDialog();
                saveFileDlg.Filter = "Tortetra to Tekla setting (*.sts)|*.sts";
                saveFileDlg.FilterIndex = 1;
                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    Program.manager.actualTeklaLinkPrj = saveFileDlg.FileName;
                }
                else
                {
                    return;
                }
            }
            parser.save(Program.manager.actualTeklaLinkPrj);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always asks for a name; on OK that name becomes the current settings path used by
            // later plain Saves.
            TeklaLinkPrjParser parser = new TeklaLinkPrjParser(Program.manager);
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = "Tortetra to Tekla setting (*.sts)|*.sts";
            saveFileDlg.FilterIndex = 1;

            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                Program.manager.actualTeklaLinkPrj = saveFileDlg.FileName;
                parser.save(Program.manager.actualTeklaLinkPrj);
            }
        }

        private void TortetraEnModelCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.manager.modelType = (PluginManager.NordeVanModel)(Enum.Parse(typeof(PluginManager.NordeVanModel), TortetraEnModelCombo.SelectedItem.ToString()));
        }

        private void TortetraEnFileNameEdt_TextChanged(object sender, EventArgs e)
        {
            // This and the handlers below mirror each box into the manager on every change, which
            // is why clear and fillData also update the manager.
            Program.manager.esaFileName = TortetraEnFileNameEdt.Text;
        }

        private void TeklaPrjNameEdt_TextChanged(object sender, EventArgs e)
        {
            Program.manager.newProjectName = TeklaPrjNameEdt.Text;
        }

        private void MtrlMapFileNameEdt_TextChanged(object sender, EventArgs e)
        {
            Program.manager.materialMapFileName = MtrlMapFileNameEdt.Text;
        }

        private void CssMapFileNameEdt_TextChanged(object sender, EventArgs e)
        {
            Program.manager.cssMapFileName = CssMapFileNameEdt.Text;
        }

        private void LogFileNameEdt_TextChanged(object sender, EventArgs e)
        {
            Program.manager.logFileName = LogFileNameEdt.Text;
        }

        /// <summary>
        /// Exactly two choices. The items are enum values, so SelectedItem can be compared with the
        /// manager's modelType.
        /// </summary>
        private void initComponent()
        {
            TortetraEnModelCombo.Items.Clear();
            TortetraEnModelCombo.Items.Add(PluginManager.NordeVanModel.Structural);
            TortetraEnModelCombo.Items.Add(PluginManager.NordeVanModel.Analysis);
        }

        private void clear()
        {
            TortetraEnFileNameEdt.Text = "";
            TeklaPrjNameEdt.Text = "";
            // The model is not reset; the combo keeps showing the manager's current choice.
            TortetraEnModelCombo.SelectedItem = Program.manager.modelType;
            MtrlMapFileNameEdt.Text = "";
            CssMapFileNameEdt.Text = "";
            LogFileNameEdt.Text = "";
            // These fire CheckedChanged, and so regenerate the report, only for a box that was
            // unchecked before.
            LogInfoCheck.Checked = true;
            LogWarningCheck.Checked = true;
            LogErrorCheck.Checked = true;
            ReportLogWebBox.DocumentText = "";
        }

        private void CheckAndShowIfSettingModif()
        {
        }

        /// <summary>
        /// Only the project path is checked; empty map names or an empty project name still pass.
        /// </summary>
        private bool checkInputData()
        {
            bool _ret = true;
            
            if (TortetraEnFileNameEdt.Text.Length == 0)
            {
                _ret = false;
            }

            return _ret;
        }

        private void regenerateReport()
        {
            ReportLogWebBox.DocumentText = "";
            String xmlReport = null;
            String reportText = null;
            String plainReport = "";
            // The check boxes are read at call time, so the report always matches the filters
            // currently shown.
            XmlDocument doc = m_validator.createReportXml(LogInfoCheck.Checked, LogWarningCheck.Checked, LogErrorCheck.Checked);
            // The document is expected to have a root element named "report"; only its direct
            // children are read.
            XmlNode doctRoot = doc.SelectSingleNode("report");
            // create the log text
            xmlReport = "<html><head><style type=\"text/css\">.logEvent{font-weight: normal; font-size: 10pt; text-transform: none; font-family: 'Courier New';}</style></head><body>";
            foreach (XmlNode report in doctRoot)
            {
                // Only message elements become report lines; other child elements are skipped.
                if(report.Name == "message")
                {
                    XmlElement elem = report as XmlElement;
                    // Each line starts with the message's type attribute in upper case followed by
                    // " : ".
                    reportText = elem.GetAttribute("type").ToUpper() + " : ";
                    // InnerText joins the text of the element and of all its descendants.
                    reportText += elem.InnerText;
                    foreach (XmlNode param in elem)
                    {
                        if (param.Name == "param")
                        {
                            XmlElement paramElem = param as XmlElement;
                            string paramId = paramElem.GetAttribute("id");
                            string paramStr = paramElem.GetAttribute("value");
                            // Every occurrence of the placeholder is replaced. Example: text "Beam
                            // {0} missing" with a param whose id is "0" and value is "B12" becomes
                            // "Beam B12 missing".
                            reportText = reportText.Replace("{" + paramId + "}", paramStr);
                        }
                    }
                    xmlReport += "<div class=\"logEvent\">" + reportText +"</dev>";
                    // The same lines without HTML are collected for the plain-text fallback below.
                    plainReport += reportText + Environment.NewLine;
                }
            }
            xmlReport += "</body></html>";
            ReportLogWebBox.DocumentText = xmlReport;
            if (ReportLogWebBox.Document == null)
            {
                // Without a browser engine (Mono) the web box stays blank and DocumentCompleted
                // never fires: the report shows as plain text in its place and the log is written here.
                if (m_reportBox == null)
                {
                    m_reportBox = new TextBox();
                    m_reportBox.Multiline = true;
                    m_reportBox.ReadOnly = true;
                    m_reportBox.ScrollBars = ScrollBars.Both;
                    // Given the web box's bounds and anchor and brought to the front, so it covers
                    // the blank web box and resizes with it.
                    m_reportBox.Bounds = ReportLogWebBox.Bounds;
                    m_reportBox.Anchor = ReportLogWebBox.Anchor;
                    ReportLogWebBox.Parent.Controls.Add(m_reportBox);
                    m_reportBox.BringToFront();
                }
                m_reportBox.Text = plainReport;
                if (LogFileNameEdt.Text.Length > 0)
                {
                    System.IO.File.WriteAllText(LogFileNameEdt.Text, plainReport);
                }
            }
        }

        /// <summary>
        /// The editor is looked for next to this executable. The path has "draronia.exe" cut out,
        /// in any case, so this works only while the executable keeps that name. Otherwise the user is
        /// asked to locate the editor, and cancelling launches nothing.
        /// </summary>
        private void openMapEditor(string _fileName)
        {
            string mapEditor = System.Windows.Forms.Application.ExecutablePath;
            // The name is removed case-insensitively wherever it appears, leaving the directory
            // with its trailing separator. Example: "dir\DraroNia.exe" becomes "dir\", then
            // "dir\NordeVanMapDbEditor.exe".
            mapEditor = System.Text.RegularExpressions.Regex.Replace(mapEditor, "draronia\\.exe", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            mapEditor += MAPEDITOR_FILENAME;
            if (File.Exists(mapEditor) == false)
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.Multiselect = false;
                openFileDlg.FilterIndex = 1;
                openFileDlg.Filter = "Tortetra map editor (NordeVanMapDbEditor.exe)|NordeVanMapDbEditor.exe";
                if (openFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    mapEditor = openFileDlg.FileName;
                }
                else
                {
                    mapEditor = null;
                }
            }
            if (mapEditor != null)
            {
                // The file name is quoted so that a path containing spaces stays a single
                // argument; an empty name gives an empty argument string. The editor is started
                // directly and not waited for.
                ProcessStartInfo startInfo = new ProcessStartInfo(mapEditor, _fileName.Length > 0 ? "\"" + _fileName + "\"" : _fileName);
                startInfo.CreateNoWindow = false;
                startInfo.UseShellExecute = false;
                Process.Start(startInfo);
            }
        }

        /// <summary>
        /// Copies the manager into the controls. The TextChanged handlers then write the same
        /// values back, so the manager ends up unchanged. The filters are turned on and the report
        /// is blanked.
        /// </summary>
        private void fillData()
        {
            TortetraEnFileNameEdt.Text = Program.manager.esaFileName;
            TeklaPrjNameEdt.Text = Program.manager.newProjectName;
            TortetraEnModelCombo.SelectedItem = Program.manager.modelType;
            MtrlMapFileNameEdt.Text = Program.manager.materialMapFileName;
            CssMapFileNameEdt.Text = Program.manager.cssMapFileName;
            LogFileNameEdt.Text = Program.manager.logFileName;
            LogInfoCheck.Checked = true;
            LogWarningCheck.Checked = true;
            LogErrorCheck.Checked = true;
            ReportLogWebBox.DocumentText = "";
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutDlg aboutDlg = new AboutDlg();
            aboutDlg.ShowDialog(this);
        }

        /// <summary>
        /// Disposes the designer's component container before the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and takes their texts and positions from the form's resources.
        /// Every event handler is attached here, so a handler that is not wired in this method
        /// never runs. The three filter boxes start checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DraroNiaDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.MaterialMapSelectBtn = new System.Windows.Forms.Button();
            this.CssMapFileSelectBtn = new System.Windows.Forms.Button();
            this.LoadToTeklaBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.EditCssDbBtn = new System.Windows.Forms.Button();
            this.EditMtrlDbBtn = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ReportLogWebBox = new System.Windows.Forms.WebBrowser();
            this.label6 = new System.Windows.Forms.Label();
            this.LogFileNameEdt = new System.Windows.Forms.TextBox();
            this.SelLogFileBtn = new System.Windows.Forms.Button();
            this.LogErrorCheck = new System.Windows.Forms.CheckBox();
            this.LogWarningCheck = new System.Windows.Forms.CheckBox();
            this.LogInfoCheck = new System.Windows.Forms.CheckBox();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.TortetraEnFileNameEdt = new System.Windows.Forms.TextBox();
            this.TortetraEnProjectOpenBtn = new System.Windows.Forms.Button();
            this.TeklaPrjNameEdt = new System.Windows.Forms.TextBox();
            this.TortetraEnModelCombo = new System.Windows.Forms.ComboBox();
            this.MtrlMapFileNameEdt = new System.Windows.Forms.TextBox();
            this.CssMapFileNameEdt = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // MaterialMapSelectBtn
            // 
            resources.ApplyResources(this.MaterialMapSelectBtn, "MaterialMapSelectBtn");
            this.MaterialMapSelectBtn.Name = "MaterialMapSelectBtn";
            this.MaterialMapSelectBtn.UseVisualStyleBackColor = true;
            this.MaterialMapSelectBtn.Click += new System.EventHandler(this.MaterialMapSelectBtn_Click);
            // 
            // CssMapFileSelectBtn
            // 
            resources.ApplyResources(this.CssMapFileSelectBtn, "CssMapFileSelectBtn");
            this.CssMapFileSelectBtn.Name = "CssMapFileSelectBtn";
            this.CssMapFileSelectBtn.UseVisualStyleBackColor = true;
            this.CssMapFileSelectBtn.Click += new System.EventHandler(this.CssMapFileSelectBtn_Click);
            // 
            // LoadToTeklaBtn
            // 
            resources.ApplyResources(this.LoadToTeklaBtn, "LoadToTeklaBtn");
            this.LoadToTeklaBtn.Name = "LoadToTeklaBtn";
            this.LoadToTeklaBtn.UseVisualStyleBackColor = true;
            this.LoadToTeklaBtn.Click += new System.EventHandler(this.LoadToTeklaBtn_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.EditCssDbBtn);
            this.groupBox1.Controls.Add(this.EditMtrlDbBtn);
            this.groupBox1.Controls.Add(this.LoadToTeklaBtn);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // EditCssDbBtn
            // 
            resources.ApplyResources(this.EditCssDbBtn, "EditCssDbBtn");
            this.EditCssDbBtn.Name = "EditCssDbBtn";
            this.EditCssDbBtn.UseVisualStyleBackColor = true;
            this.EditCssDbBtn.Click += new System.EventHandler(this.EditCssDbBtn_Click);
            // 
            // EditMtrlDbBtn
            // 
            resources.ApplyResources(this.EditMtrlDbBtn, "EditMtrlDbBtn");
            this.EditMtrlDbBtn.Name = "EditMtrlDbBtn";
            this.EditMtrlDbBtn.UseVisualStyleBackColor = true;
            this.EditMtrlDbBtn.Click += new System.EventHandler(this.EditMtrlDbBtn_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ReportLogWebBox);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.LogFileNameEdt);
            this.groupBox2.Controls.Add(this.SelLogFileBtn);
            this.groupBox2.Controls.Add(this.LogErrorCheck);
            this.groupBox2.Controls.Add(this.LogWarningCheck);
            this.groupBox2.Controls.Add(this.LogInfoCheck);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // ReportLogWebBox
            // 
            this.ReportLogWebBox.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.ReportLogWebBox, "ReportLogWebBox");
            this.ReportLogWebBox.MinimumSize = new System.Drawing.Size(20, 20);
            this.ReportLogWebBox.Name = "ReportLogWebBox";
            this.ReportLogWebBox.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.ReportLogWebBox_DocumentCompleted);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // LogFileNameEdt
            // 
            resources.ApplyResources(this.LogFileNameEdt, "LogFileNameEdt");
            this.LogFileNameEdt.Name = "LogFileNameEdt";
            this.LogFileNameEdt.TextChanged += new System.EventHandler(this.LogFileNameEdt_TextChanged);
            // 
            // SelLogFileBtn
            // 
            resources.ApplyResources(this.SelLogFileBtn, "SelLogFileBtn");
            this.SelLogFileBtn.Name = "SelLogFileBtn";
            this.SelLogFileBtn.UseVisualStyleBackColor = true;
            this.SelLogFileBtn.Click += new System.EventHandler(this.SelLogFileBtn_Click);
            // 
            // LogErrorCheck
            // 
            resources.ApplyResources(this.LogErrorCheck, "LogErrorCheck");
            this.LogErrorCheck.Checked = true;
            this.LogErrorCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LogErrorCheck.Name = "LogErrorCheck";
            this.LogErrorCheck.UseVisualStyleBackColor = true;
            this.LogErrorCheck.CheckedChanged += new System.EventHandler(this.LogErrorCheck_CheckedChanged);
            // 
            // LogWarningCheck
            // 
            resources.ApplyResources(this.LogWarningCheck, "LogWarningCheck");
            this.LogWarningCheck.Checked = true;
            this.LogWarningCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LogWarningCheck.Name = "LogWarningCheck";
            this.LogWarningCheck.UseVisualStyleBackColor = true;
            this.LogWarningCheck.CheckedChanged += new System.EventHandler(this.LogWarningCheck_CheckedChanged);
            // 
            // LogInfoCheck
            // 
            resources.ApplyResources(this.LogInfoCheck, "LogInfoCheck");
            this.LogInfoCheck.Checked = true;
            this.LogInfoCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LogInfoCheck.Name = "LogInfoCheck";
            this.LogInfoCheck.UseVisualStyleBackColor = true;
            this.LogInfoCheck.CheckedChanged += new System.EventHandler(this.LogInfoCheck_CheckedChanged);
            // 
            // CloseBtn
            // 
            resources.ApplyResources(this.CloseBtn, "CloseBtn");
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.TortetraEnFileNameEdt);
            this.groupBox3.Controls.Add(this.TortetraEnProjectOpenBtn);
            this.groupBox3.Controls.Add(this.TeklaPrjNameEdt);
            this.groupBox3.Controls.Add(this.TortetraEnModelCombo);
            this.groupBox3.Controls.Add(this.MtrlMapFileNameEdt);
            this.groupBox3.Controls.Add(this.CssMapFileNameEdt);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.CssMapFileSelectBtn);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.MaterialMapSelectBtn);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // TortetraEnFileNameEdt
            // 
            resources.ApplyResources(this.TortetraEnFileNameEdt, "TortetraEnFileNameEdt");
            this.TortetraEnFileNameEdt.Name = "TortetraEnFileNameEdt";
            this.TortetraEnFileNameEdt.TextChanged += new System.EventHandler(this.TortetraEnFileNameEdt_TextChanged);
            // 
            // TortetraEnProjectOpenBtn
            // 
            resources.ApplyResources(this.TortetraEnProjectOpenBtn, "TortetraEnProjectOpenBtn");
            this.TortetraEnProjectOpenBtn.Name = "TortetraEnProjectOpenBtn";
            this.TortetraEnProjectOpenBtn.UseVisualStyleBackColor = true;
            this.TortetraEnProjectOpenBtn.Click += new System.EventHandler(this.TortetraEnProjectOpenBtn_Click);
            // 
            // TeklaPrjNameEdt
            // 
            resources.ApplyResources(this.TeklaPrjNameEdt, "TeklaPrjNameEdt");
            this.TeklaPrjNameEdt.Name = "TeklaPrjNameEdt";
            this.TeklaPrjNameEdt.TextChanged += new System.EventHandler(this.TeklaPrjNameEdt_TextChanged);
            // 
            // TortetraEnModelCombo
            // 
            this.TortetraEnModelCombo.FormattingEnabled = true;
            resources.ApplyResources(this.TortetraEnModelCombo, "TortetraEnModelCombo");
            this.TortetraEnModelCombo.Name = "TortetraEnModelCombo";
            this.TortetraEnModelCombo.SelectedIndexChanged += new System.EventHandler(this.TortetraEnModelCombo_SelectedIndexChanged);
            // 
            // MtrlMapFileNameEdt
            // 
            resources.ApplyResources(this.MtrlMapFileNameEdt, "MtrlMapFileNameEdt");
            this.MtrlMapFileNameEdt.Name = "MtrlMapFileNameEdt";
            this.MtrlMapFileNameEdt.TextChanged += new System.EventHandler(this.MtrlMapFileNameEdt_TextChanged);
            // 
            // CssMapFileNameEdt
            // 
            resources.ApplyResources(this.CssMapFileNameEdt, "CssMapFileNameEdt");
            this.CssMapFileNameEdt.Name = "CssMapFileNameEdt";
            this.CssMapFileNameEdt.TextChanged += new System.EventHandler(this.CssMapFileNameEdt_TextChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // DraroNiaDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "DraroNiaDlg";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
