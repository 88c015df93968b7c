/*
 * Confirms export of the loaded project: it shows the project path and the first ETABS version
 * entry, and summarizes a CSS map file taken from the shared configuration. The user may pick
 * another map file or open the current one in an external editor. Export stores the path box back
 * into that configuration, runs the ETABS conversion on the shared manager and closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using WELBENEX.Mapping;

namespace CyvaLia
{
    public partial class ExportDlg : Form
    {
        private const String MAPEDITOR_FILENAME = "NordeVanMapDbEditor.exe";
        public ExportDlg()
        {
            InitializeComponent();

            // Path and name are joined with nothing between them.
            ProjectNameEdit.Text = Program.m_mgr.data.filePath + Program.m_mgr.data.fileName;
            EtabsVersionCmbBox.SelectedIndex = 0;

            // Starts from the map file stored in the shared configuration; loadCssMapFile then
            // writes the same path back and fills the summary labels.
            CssMapFileEdt.Text = Program.m_mgr.config.configData.cssMapFile;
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
            _selMapFile.InitialDirectory = "c:\\";
            _selMapFile.FilterIndex = 1;
            _selMapFile.Multiselect = false;
            _selMapFile.Filter = "xml map files (*.xml)|*.xml|All files (*.*)|*.*";
            _selMapFile.CheckFileExists = true;

            if (_selMapFile.ShowDialog() == DialogResult.OK)
            {
                loadCssMapFile(_selMapFile.FileName);
            }
        }


        private void ExportBtn_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The path box is editable, so its current text is stored even if it was typed by hand
            // and never loaded.
            Program.m_mgr.config.configData.cssMapFile = CssMapFileEdt.Text;
            Program.m_mgr.convert2EtabsData();
            DialogResult = DialogResult.OK;
            Close();
            Cursor.Current = Cursors.Default;
        }

        private void loadCssMapFile(String _fileName)
        {
            // Each load overwrites the path box and all four summary labels from this result.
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
            // For example, C:\Apps\CyvaLia.exe becomes C:\Apps\ and then
            // C:\Apps\NordeVanMapDbEditor.exe.
            mapEditorPath += MAPEDITOR_FILENAME;

            if (!File.Exists(mapEditorPath))
            {
                // Otherwise the user must point to the editor; the filter accepts only that exact
                // file name, and cancelling leaves null so nothing starts.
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
                Process.Start(new ProcessStartInfo(mapEditorPath, editorArgs) { CreateNoWindow = false, UseShellExecute = false });
			}
        }

    }
}
