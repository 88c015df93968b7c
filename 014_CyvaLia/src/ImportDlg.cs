/*
 * Confirms import of a project described by a QuickProjectInfo: it shows the project name with its
 * ETABS version and summarizes a CSS map file taken from the shared configuration. The user may
 * pick another map file or open the current one in an external editor. Import stores the path box
 * back into that configuration, runs the ESA conversion on the shared manager and closes with a
 * result that mirrors its success.
 */
using System;
using System.Windows.Forms;

using WELBENEX.Mapping;
using System.IO;
using System.Diagnostics;

namespace CyvaLia
{
    partial class ImportDlg : Form
    {
        private const String MAPEDITOR_FILENAME = "NordeVanMapDbEditor.exe";
        public ImportDlg(QuickProjectInfo _qPrjInfo)
        {
            InitializeComponent();

            // For example, name Tower and version 9 show as Tower (ETABS ver.9).
            ProjectNameEdit.Text = String.Format("{0} (ETABS ver.{1})", _qPrjInfo.projectName, _qPrjInfo.etabsVersion);

            CssMapFileEdt.Text = Program.m_mgr.config.configData.cssMapFile;
            // Reads the map file summary and writes the same path back into the box.
            loadCssMapFile(CssMapFileEdt.Text);
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void CssMapFileSelBtn_Click(object sender, EventArgs e)
        {

            OpenFileDialog _selMapFile = new OpenFileDialog();
            _selMapFile.InitialDirectory = "C:\\";
            _selMapFile.FilterIndex = 1;
            _selMapFile.Multiselect = false;
            _selMapFile.Filter = "xml map files (*.xml)|*.xml|All files (*.*)|*.*";
            _selMapFile.CheckFileExists = true;

            // Cancelling the picker keeps the current map file and labels.
            if (_selMapFile.ShowDialog() == DialogResult.OK)
            {
                loadCssMapFile(_selMapFile.FileName);
            }
        }


        private void ImportBtn_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Program.m_mgr.config.configData.cssMapFile = CssMapFileEdt.Text;
            // OK only when the conversion returns true, otherwise Cancel, so a failed conversion
            // looks to the caller like a cancel.
            if (Program.m_mgr.convert2EsaData())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }

            // The cursor is restored before the form closes.
            Cursor.Current = Cursors.Default;
            Close();
        }

        private void loadCssMapFile(String _fileName)
        {
            QuickInfoMapDb _mapDb = new QuickInfoMapLoader().getInfo(_fileName, false);

            CssMapFileEdt.Text = _fileName;
            CssNameValue.Text = _mapDb.m_mapCssName;
            CssTypeValue.Text = _mapDb.m_mapCssType;
            CssVersionValue.Text = _mapDb.m_mapCssVersion;
            CssCountValue.Text = _mapDb.m_mapCssCount;
        }


        private void EditCssMapFileBtn_Click(object sender, EventArgs e)
        {
            openMapEditor(CssMapFileEdt.Text);
        }


        private void openMapEditor(String _fileName)
        {
            String mapEditorPath = Application.ExecutablePath;
            // "cyvalia.exe" is cut out in any case, so the editor is looked for beside this program;
            // under any other executable name nothing is removed, and the user is asked instead.
            mapEditorPath = System.Text.RegularExpressions.Regex.Replace(mapEditorPath, "cyvalia\\.exe", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // For example, C:\Tools\CyvaLia.exe becomes C:\Tools\NordeVanMapDbEditor.exe.
            mapEditorPath += MAPEDITOR_FILENAME;

            // If it is missing, the picker accepts only a file of that exact name; cancelling sets
            // null and nothing is started.
            if (!File.Exists(mapEditorPath))
            {
                OpenFileDialog selMapEditorPathDlg = new OpenFileDialog();
                selMapEditorPathDlg.Multiselect = false;
                selMapEditorPathDlg.FilterIndex = 1;
                selMapEditorPathDlg.Filter = "Tortetra map editor (NordeVanMapDbEditor.exe)|NordeVanMapDbEditor.exe";
                if (selMapEditorPathDlg.ShowDialog() == DialogResult.OK)
                {
                    mapEditorPath = selMapEditorPathDlg.FileName;
                }
                else
                {
                    mapEditorPath = null;
                }
            }

            if (mapEditorPath != null)
            {
                // Quotes are stripped from the map path and the whole path is wrapped in one pair,
                // so a path with spaces arrives as a single argument; a null path gives an empty
                // quoted argument.
                String editorArgs = "\"" + (_fileName ?? String.Empty).Replace("\"", "") + "\"";
                // Starts the editor directly, without the shell and without waiting for it.
                Process.Start(new ProcessStartInfo(mapEditorPath, editorArgs) { CreateNoWindow = false, UseShellExecute = false });
            }
        }
    }
}
