/*
 * Keeps the open mapping databases in m_documents in the same order as the pages of DocumentTabs,
 * so index i of the list is always tab i, and the manager does the actual create, open, save and
 * close work. Changing the selected tab rebinds the five grids to the active document's lists and
 * refills the filter property box by reflection. The public operations all act on activeDocument
 * and do nothing, or return null or false, when no tab is open. After a cross-section is added or
 * a row is deleted, the current filter is applied again and the data refreshed so the grids show
 * the change. Closing the form closes every document through the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using NordeVanMapDbEditor.data;

using WELBENEX.Mapping;
using WELBENEX.Tools.Logger;

namespace NordeVanMapDbEditor
{
    /// <summary>
    /// Main window of the map editor. Every open mapping database is one tab; the grids below show
    /// the active document's lists, one grid per application and kind (Tekla, SDNF and ETABS cross
    /// sections, Tekla and SDNF materials). The filter box filters the active document by one
    /// property, with a simple pattern ("HE*") or an exact value.
    /// </summary>
    public class NordeVanMapDbEditorDlg : System.Windows.Forms.Form
    {
        /// <summary>Application names that MapDbDetail.application knows.</summary>
        internal const string TEKLA_APP = "Tekla Structures";
        internal const string SDNF_APP = "SDNF";
        internal const string ETABS_APP = "ETABS";
        /// <summary>
        /// Used by both the open and the save-as dialogs, so only .xml files are offered.
        /// </summary>
        private const string FILE_FILTER = "Tortetra Enginer Mapping DB File (*.xml)|*.xml";

        /// <summary>
        /// Owns the opened documents; openDocument asks it first whether a file is already open
        /// before opening it a second time.
        /// </summary>
        private readonly MapDbManager m_manager = new MapDbManager();
        /// <summary>
        /// Must stay parallel to DocumentTabs.TabPages: activeDocument, closeDocument and
        /// updateTabText all turn a tab index into a list index.
        /// </summary>
        private readonly List<MapDbDocument> m_documents = new List<MapDbDocument>();
        /// <summary>
        /// The two Tekla views share TeklaViewPanel, and at most one of them is shown at a time.
        /// </summary>
        private TeklaBasicViewCssForm m_cssView;
        private TeklaBasicViewMtrlForm m_mtrlView;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem newTeklaToolStripMenuItem;
        private ToolStripMenuItem newSdnfToolStripMenuItem;
        private ToolStripMenuItem newEtabsToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem addMaterialToolStripMenuItem;
        private ToolStripMenuItem addCrossSectionToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private TabControl DocumentTabs;
        private TabControl ListTabs;
        private TabPage TeklaCssPage;
        private TabPage TeklaMtrlPage;
        private TabPage SdnfCssPage;
        private TabPage SdnfMtrlPage;
        private TabPage EtabsCssPage;
        private DataGridView TeklaCssGrid;
        private DataGridView TeklaMtrlGrid;
        private DataGridView SdnfCssGrid;
        private DataGridView SdnfMtrlGrid;
        private DataGridView EtabsCssGrid;
        private Panel TeklaViewPanel;
        private Label FilterLabel;
        private ComboBox FilterPropertyCombo;
        private TextBox FilterValueEdt;
        private CheckBox FilterExactCheck;
        private Button FilterApplyBtn;
        private Button FilterClearBtn;

        /// <summary>
        /// Opens each file named on the command line. A file that cannot be opened is logged and
        /// skipped.
        /// </summary>
        public NordeVanMapDbEditorDlg(List<string> _fileList)
        {
            // This must run first, because the panel, grids and tabs used below are created here.
            InitializeComponent();

            m_cssView = new TeklaBasicViewCssForm();
            m_mtrlView = new TeklaBasicViewMtrlForm();
            TeklaViewPanel.Controls.Add(m_cssView);
            TeklaViewPanel.Controls.Add(m_mtrlView);
            // The cross-section view starts out as the visible one; the grid handlers swap the two
            // views later.
            m_mtrlView.Visible = false;

            // Each entry is resolved and opened in turn; a failure on one file does not stop the
            // loop.
            foreach (string fileName in _fileList)
            {
                try
                {
                    // Relative names are resolved against the current directory before opening.
                    openDocument(Path.GetFullPath(fileName));
                }
                catch (Exception _e)
                {
                    LogDefs.logger.Error("Can't open map database " + fileName);
                    LogDefs.logger.Error(_e);
                }
            }
        }

        #region document operations

        /// <summary>The document of the selected tab, or null when nothing is open.</summary>
        internal MapDbDocument activeDocument
        {
            get
            {
                // SelectedIndex is -1 when there are no tabs; the range check also yields null if
                // tabs and documents ever differ in count.
                int index = DocumentTabs.SelectedIndex;
                return (index >= 0 && index < m_documents.Count) ? m_documents[index] : null;
            }
        }

        /// <summary>
        /// A new empty database for one application ("Tekla Structures", "SDNF" or "ETABS").
        /// </summary>
        internal MapDbDocument newDocument(string _application)
        {
            // The document is fully initialised before addDocumentTab runs, because that call
            // reads dbDetail.application for the tab text and binds the grids to the document's
            // lists.
            MapDbDocument doc = m_manager.createMapDdDocument();
            doc.coverData(_application);
            doc.initData(doc.dbDetail, doc.getCrossSections(), doc.getMaterials());
            addDocumentTab(doc);
            return doc;
        }

        /// <summary>
        /// A file that is already open is not opened again; its existing tab is selected instead.
        /// Exceptions from the manager propagate to the caller, and no tab is added in that case
        /// because addDocumentTab is never reached.
        /// </summary>
        internal MapDbDocument openDocument(string _fileName)
        {
            MapDbDocument doc = m_manager.getMapDbByFileName(_fileName);
            if (doc == null)
            {
                doc = m_manager.openMapDbDocument(_fileName);
                addDocumentTab(doc);
            }
            // Changing SelectedIndex raises SelectedIndexChanged, which rebinds the grids to this
            // document.
            DocumentTabs.SelectedIndex = m_documents.IndexOf(doc);
            return doc;
        }

        /// <summary>
        /// Writes the active document to _fileName, which is created when it does not exist.
        /// </summary>
        internal bool saveDocumentAs(string _fileName)
        {
            MapDbDocument doc = activeDocument;
            if (doc == null)
            {
                return false;
            }
            // An empty file is created and its stream closed at once, so no handle from
            // File.Create stays open while the manager writes to the path.
            if (!File.Exists(_fileName))
            {
                File.Create(_fileName).Close();
            }
            // The save counts as successful when the manager returns a non-null value.
            bool saved = m_manager.saveMapDbDocument(doc, _fileName) != null;
            // The tab text is rebuilt from the document's fileName after the save, whatever the
            // outcome.
            updateTabText(doc);
            return saved;
        }

        internal void closeDocument()
        {
            MapDbDocument doc = activeDocument;
            if (doc != null)
            {
                // The index is taken before removal, and the same index is removed from the list
                // and from the tab pages, which keeps the two parallel.
                int index = m_documents.IndexOf(doc);
                m_manager.closeMapDbDocument(doc);
                m_documents.RemoveAt(index);
                DocumentTabs.TabPages.RemoveAt(index);
                // This rebinds to whichever tab is now selected, or clears every grid and the
                // filter box when the last tab was closed.
                bindDocument(activeDocument);
            }
        }

        /// <summary>
        /// Filters the active document by one property. An exact value must match the whole text;
        /// otherwise the value is a simple pattern where '*' stands for any text. An empty value
        /// shows everything again.
        /// </summary>
        internal void setFilter(string _propertyName, string _value, bool _exact)
        {
            MapDbDocument doc = activeDocument;
            if (doc == null)
            {
                return;
            }
            // A null filter is what an empty value passes on, and that shows every row again.
            MapFilter filter = null;
            if (_value.Length > 0)
            {
                // The filter is named "Property=value". Its valueExp is set on the next line; for
                // example, an exact "HE.1" becomes "^HE\.1$", so the dot matches only a literal
                // dot and the whole text must be equal.
                filter = new MapFilter(_propertyName + "=" + _value, _propertyName);
                filter.valueExp = _exact ? "^" + Regex.Escape(_value) + "$" : SimpleRegEx.convertToRegEx(_value);
            }
            // Applying the filter alone does not update the grids; refreshData does.
            doc.applyFilter(filter);
            doc.refreshData();
        }

        internal MaterialMapImpl addMaterial()
        {
            MapDbDocument doc = activeDocument;
            if (doc == null)
            {
                return null;
            }
            // The material is added and the data refreshed without applying the filter again.
            MaterialMapImpl material = doc.addNewMaterial();
            doc.refreshData();
            return material;
        }

        internal CrossSectionMapImpl addCrossSection()
        {
            MapDbDocument doc = activeDocument;
            if (doc == null)
            {
                return null;
            }
            CrossSectionMapImpl css = doc.addNewCrossSection();
            // A new cross-section enters only the master list; the filter brings it to the grids.
            doc.applyFilter(doc.filter);
            doc.refreshData();
            return css;
        }

        /// <summary>
        /// Deletes the row selected in the visible grid from the active document.
        /// </summary>
        internal bool deleteSelected()
        {
            MapDbDocument doc = activeDocument;
            DataGridView grid = visibleGrid();
            // Returns false when there is no document, no grid on the selected tab, or no current
            // row.
            if (doc == null || grid == null || grid.CurrentRow == null)
            {
                return false;
            }
            // The type of the bound row item decides whether a cross-section or a material is
            // deleted. An item of any other type leaves deleted false, but the filter is still
            // applied again below.
            object item = grid.CurrentRow.DataBoundItem;
            bool deleted = false;
            if (item is TeklaCssProp)
            {
                deleted = doc.delCrossSecton((item as TeklaCssProp).getMapObj());
            }
            else if (item is SdnfCssProp)
            {
                deleted = doc.delCrossSecton((item as SdnfCssProp).getMapObj());
            }
            else if (item is EtabsCssProp)
            {
                deleted = doc.delCrossSecton((item as EtabsCssProp).getMapObj());
            }
            else if (item is TeklaMaterialProp)
            {
                deleted = doc.delMaterial((item as TeklaMaterialProp).getMapObj());
            }
            else if (item is SdnfMaterialProp)
            {
                deleted = doc.delMaterial((item as SdnfMaterialProp).getMapObj());
            }
            // Rebuilds the filtered lists from the master data so the deleted row leaves the
            // grids.
            doc.applyFilter(doc.filter);
            doc.refreshData();
            return deleted;
        }

        /// <summary>
        /// The grid of the selected list tab.
        /// </summary>
        internal DataGridView visibleGrid()
        {
            TabPage page = ListTabs.SelectedTab;
            // This relies on each list page holding its grid as its first control, which
            // createPage guarantees; otherwise the result is null.
            return (page != null && page.Controls.Count > 0) ? page.Controls[0] as DataGridView : null;
        }

        /// <summary>
        /// Shows the list tab of one application and kind, e.g. ("SDNF", true) for SDNF materials.
        /// </summary>
        internal void showList(string _application, bool _materials)
        {
            // Any other application name, or ETABS with _materials set to true, leaves the current
            // tab unchanged, since there is no ETABS materials page.
            if (_application == TEKLA_APP)
            {
                ListTabs.SelectedTab = _materials ? TeklaMtrlPage : TeklaCssPage;
            }
            else if (_application == SDNF_APP)
            {
                ListTabs.SelectedTab = _materials ? SdnfMtrlPage : SdnfCssPage;
            }
            else if (_application == ETABS_APP && !_materials)
            {
                ListTabs.SelectedTab = EtabsCssPage;
            }
        }

        #endregion

        #region private methods

        private void addDocumentTab(MapDbDocument _doc)
        {
            // The document is appended before the page is added, and both come before
            // updateTabText, which looks up the document's index and then indexes into TabPages.
            m_documents.Add(_doc);
            DocumentTabs.TabPages.Add(new TabPage());
            updateTabText(_doc);
            DocumentTabs.SelectedIndex = m_documents.Count - 1;
            // Selecting the first tab raises no change event, so the grids are bound here too.
            bindDocument(_doc);
        }

        private void updateTabText(MapDbDocument _doc)
        {
            int index = m_documents.IndexOf(_doc);
            // For example, a fileName of "C:\maps\beams.xml" in an SDNF database gives the tab
            // text "beams.xml (SDNF)".
            DocumentTabs.TabPages[index].Text = Path.GetFileName(_doc.fileName) + " (" + _doc.dbDetail.application + ")";
        }

        /// <summary>
        /// Binds the grids to the document's lists and offers the document's properties to the
        /// filter box.
        /// </summary>
        private void bindDocument(MapDbDocument _doc)
        {
            // A null document clears all five grids.
            TeklaCssGrid.DataSource = _doc != null ? _doc.teklaCrossSections : null;
            TeklaMtrlGrid.DataSource = _doc != null ? _doc.teklaMaterials : null;
            SdnfCssGrid.DataSource = _doc != null ? _doc.sdnfCrossSections : null;
            SdnfMtrlGrid.DataSource = _doc != null ? _doc.sdnfMaterials : null;
            EtabsCssGrid.DataSource = _doc != null ? _doc.etabsCrossSections : null;

            // The box is cleared first so that properties of the previous document do not remain.
            FilterPropertyCombo.Items.Clear();
            if (_doc != null)
            {
                // The cross-section list of the document's application is brought to the front.
                showList(_doc.dbDetail.application, false);
                List<string> names = new List<string>();
                // Tekla and SDNF documents offer the properties of both their cross-section and
                // material types; any other app type falls back to the ETABS cross-section type
                // alone.
                Type[] types = _doc.dbDetail.appType() == MappingDbAppType.TEKLA ? new Type[] { typeof(TeklaCrossSection), typeof(TeklaMaterialMap) }
                    : _doc.dbDetail.appType() == MappingDbAppType.SDNF ? new Type[] { typeof(SdnfCrossSection), typeof(SdnfMaterialMap) }
                    : new Type[] { typeof(EtabsCrossSection) };
                foreach (Type type in types)
                {
                    foreach (System.Reflection.PropertyInfo prop in type.GetProperties())
                    {
                        // Each public property name is offered once, even when both the
                        // cross-section and the material type declare it.
                        if (!names.Contains(prop.Name))
                        {
                            names.Add(prop.Name);
                            FilterPropertyCombo.Items.Add(prop.Name);
                        }
                    }
                }
                // The first property is preselected so that Apply has a property to work with
                // right away.
                if (FilterPropertyCombo.Items.Count > 0)
                {
                    FilterPropertyCombo.SelectedIndex = 0;
                }
            }
        }

        private void saveActive()
        {
            MapDbDocument doc = activeDocument;
            if (doc != null)
            {
                // A document without a stream goes through the Save As dialog; the others are
                // saved through the manager without a file name.
                if (doc.stream == null)
                {
                    saveActiveAs();
                }
                else
                {
                    m_manager.saveMapDbDocument(doc);
                }
            }
        }

        private void saveActiveAs()
        {
            if (activeDocument != null)
            {
                SaveFileDialog saveFileDlg = new SaveFileDialog();
                saveFileDlg.Filter = FILE_FILTER;
                // Cancelling the dialog saves nothing and leaves the tab text unchanged.
                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    saveDocumentAs(saveFileDlg.FileName);
                }
            }
        }

        #endregion

        #region handlers

        /// <summary>
        /// The three New handlers differ only in which application constant they pass to
        /// newDocument.
        /// </summary>
        private void newTeklaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newDocument(TEKLA_APP);
        }

        private void newSdnfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newDocument(SDNF_APP);
        }

        private void newEtabsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newDocument(ETABS_APP);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = FILE_FILTER;
            openFileDlg.CheckFileExists = true;
            // The dialog's FileName is already a full path. Unlike the constructor, a failure here
            // is also shown to the user in a message box titled with the form's caption.
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    openDocument(openFileDlg.FileName);
                }
                catch (Exception _e)
                {
                    LogDefs.logger.Error(_e);
                    MessageBox.Show(_e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveActive();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveActiveAs();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            closeDocument();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void addMaterialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // activeDocument is checked again before its application is read; for ETABS, showList
            // with materials set to true changes nothing.
            if (addMaterial() != null && activeDocument != null)
            {
                showList(activeDocument.dbDetail.application, true);
            }
        }

        private void addCrossSectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (addCrossSection() != null && activeDocument != null)
            {
                showList(activeDocument.dbDetail.application, false);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteSelected();
        }

        /// <summary>
        /// Fired on user tab changes and on selection changes made in code, so the grids always
        /// follow the selected tab.
        /// </summary>
        private void DocumentTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            bindDocument(activeDocument);
        }

        private void FilterApplyBtn_Click(object sender, EventArgs e)
        {
            // Nothing happens when no property is selected, which is the case while no document is
            // open.
            if (FilterPropertyCombo.SelectedItem != null)
            {
                setFilter(FilterPropertyCombo.SelectedItem.ToString(), FilterValueEdt.Text, FilterExactCheck.Checked);
            }
        }

        private void FilterClearBtn_Click(object sender, EventArgs e)
        {
            FilterValueEdt.Text = "";
            // An empty value turns into a null filter, so the empty property name passed here is
            // never used.
            setFilter("", "", false);
        }

        /// <summary>
        /// The basic Tekla views follow the row selected in the Tekla grids.
        /// </summary>
        private void TeklaCssGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or being rebound; only a TeklaCssProp row
            // loads the view and switches the panel to the cross-section view.
            TeklaCssProp css = TeklaCssGrid.CurrentRow != null ? TeklaCssGrid.CurrentRow.DataBoundItem as TeklaCssProp : null;
            if (css != null)
            {
                m_cssView.setCrossSection(css.getMapObj());
                m_mtrlView.Visible = false;
                m_cssView.Visible = true;
            }
        }

        private void TeklaMtrlGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // This mirrors the cross-section handler: a TeklaMaterialProp row loads the material
            // view and hides the cross-section view.
            TeklaMaterialProp material = TeklaMtrlGrid.CurrentRow != null ? TeklaMtrlGrid.CurrentRow.DataBoundItem as TeklaMaterialProp : null;
            if (material != null)
            {
                m_mtrlView.setMaterial(material.getMapObj());
                m_cssView.Visible = false;
                m_mtrlView.Visible = true;
            }
        }

        /// <summary>
        /// Every document is closed through the manager. The tab pages are left alone because the
        /// form is closing anyway.
        /// </summary>
        private void NordeVanMapDbEditorDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (MapDbDocument doc in m_documents)
            {
                m_manager.closeMapDbDocument(doc);
            }
            m_documents.Clear();
        }

        #endregion

        /// <summary>
        /// Releases the container created in InitializeComponent before the base form disposes its
        /// controls.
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
        /// Full-row selection makes CurrentRow the row the user picked, which deleteSelected and
        /// the Tekla view handlers read. Users can delete rows directly in the grid but cannot add
        /// them.
        /// </summary>
        private static DataGridView createGrid(string _name)
        {
            DataGridView grid = new DataGridView();
            grid.Name = _name;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            return grid;
        }

        /// <summary>
        /// The grid is the page's only control, which is what visibleGrid relies on.
        /// </summary>
        private static TabPage createPage(string _name, string _text, DataGridView _grid)
        {
            TabPage page = new TabPage(_text);
            page.Name = _name;
            page.Controls.Add(_grid);
            return page;
        }

        /// <summary>
        /// Builds the menus with their click handlers passed to the item constructors, then lays
        /// out the tabs, the filter box, the Tekla view panel and the form, and wires the tab, grid
        /// and form-closed events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem("&File");
            this.newToolStripMenuItem = new ToolStripMenuItem("&New");
            this.newTeklaToolStripMenuItem = new ToolStripMenuItem("&Tekla Structures", null, new EventHandler(this.newTeklaToolStripMenuItem_Click));
            this.newSdnfToolStripMenuItem = new ToolStripMenuItem("&SDNF", null, new EventHandler(this.newSdnfToolStripMenuItem_Click));
            this.newEtabsToolStripMenuItem = new ToolStripMenuItem("&ETABS", null, new EventHandler(this.newEtabsToolStripMenuItem_Click));
            this.openToolStripMenuItem = new ToolStripMenuItem("&Open...", null, new EventHandler(this.openToolStripMenuItem_Click));
            this.saveToolStripMenuItem = new ToolStripMenuItem("&Save", null, new EventHandler(this.saveToolStripMenuItem_Click));
            this.saveAsToolStripMenuItem = new ToolStripMenuItem("Save &As...", null, new EventHandler(this.saveAsToolStripMenuItem_Click));
            this.closeToolStripMenuItem = new ToolStripMenuItem("&Close", null, new EventHandler(this.closeToolStripMenuItem_Click));
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem("E&xit", null, new EventHandler(this.exitToolStripMenuItem_Click));
            this.editToolStripMenuItem = new ToolStripMenuItem("&Edit");
            this.addMaterialToolStripMenuItem = new ToolStripMenuItem("Add &material", null, new EventHandler(this.addMaterialToolStripMenuItem_Click));
            this.addCrossSectionToolStripMenuItem = new ToolStripMenuItem("Add &cross-section", null, new EventHandler(this.addCrossSectionToolStripMenuItem_Click));
            this.deleteToolStripMenuItem = new ToolStripMenuItem("&Delete selected", null, new EventHandler(this.deleteToolStripMenuItem_Click));
            this.DocumentTabs = new TabControl();
            this.ListTabs = new TabControl();
            this.TeklaCssGrid = createGrid("TeklaCssGrid");
            this.TeklaMtrlGrid = createGrid("TeklaMtrlGrid");
            this.SdnfCssGrid = createGrid("SdnfCssGrid");
            this.SdnfMtrlGrid = createGrid("SdnfMtrlGrid");
            this.EtabsCssGrid = createGrid("EtabsCssGrid");
            this.TeklaCssPage = createPage("TeklaCssPage", "Tekla cross-sections", this.TeklaCssGrid);
            this.TeklaMtrlPage = createPage("TeklaMtrlPage", "Tekla materials", this.TeklaMtrlGrid);
            this.SdnfCssPage = createPage("SdnfCssPage", "SDNF cross-sections", this.SdnfCssGrid);
            this.SdnfMtrlPage = createPage("SdnfMtrlPage", "SDNF materials", this.SdnfMtrlGrid);
            this.EtabsCssPage = createPage("EtabsCssPage", "ETABS cross-sections", this.EtabsCssGrid);
            this.TeklaViewPanel = new Panel();
            this.FilterLabel = new Label();
            this.FilterPropertyCombo = new ComboBox();
            this.FilterValueEdt = new TextBox();
            this.FilterExactCheck = new CheckBox();
            this.FilterApplyBtn = new Button();
            this.FilterClearBtn = new Button();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.newToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newTeklaToolStripMenuItem,
            this.newSdnfToolStripMenuItem,
            this.newEtabsToolStripMenuItem});
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.addMaterialToolStripMenuItem,
            this.addCrossSectionToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            // 
            // DocumentTabs
            // 
            this.DocumentTabs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.DocumentTabs.Location = new System.Drawing.Point(12, 30);
            this.DocumentTabs.Name = "DocumentTabs";
            this.DocumentTabs.Size = new System.Drawing.Size(760, 24);
            this.DocumentTabs.SelectedIndexChanged += new EventHandler(this.DocumentTabs_SelectedIndexChanged);
            // 
            // Filter box
            // 
            this.FilterLabel.Location = new System.Drawing.Point(12, 63);
            this.FilterLabel.Name = "FilterLabel";
            this.FilterLabel.Size = new System.Drawing.Size(40, 20);
            this.FilterLabel.Text = "Filter:";
            this.FilterPropertyCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FilterPropertyCombo.Location = new System.Drawing.Point(55, 60);
            this.FilterPropertyCombo.Name = "FilterPropertyCombo";
            this.FilterPropertyCombo.Size = new System.Drawing.Size(160, 21);
            this.FilterValueEdt.Location = new System.Drawing.Point(221, 60);
            this.FilterValueEdt.Name = "FilterValueEdt";
            this.FilterValueEdt.Size = new System.Drawing.Size(220, 20);
            this.FilterExactCheck.Location = new System.Drawing.Point(447, 60);
            this.FilterExactCheck.Name = "FilterExactCheck";
            this.FilterExactCheck.Size = new System.Drawing.Size(100, 20);
            this.FilterExactCheck.Text = "Exact match";
            this.FilterApplyBtn.Location = new System.Drawing.Point(553, 58);
            this.FilterApplyBtn.Name = "FilterApplyBtn";
            this.FilterApplyBtn.Size = new System.Drawing.Size(75, 23);
            this.FilterApplyBtn.Text = "Apply";
            this.FilterApplyBtn.Click += new EventHandler(this.FilterApplyBtn_Click);
            this.FilterClearBtn.Location = new System.Drawing.Point(634, 58);
            this.FilterClearBtn.Name = "FilterClearBtn";
            this.FilterClearBtn.Size = new System.Drawing.Size(75, 23);
            this.FilterClearBtn.Text = "Clear";
            this.FilterClearBtn.Click += new EventHandler(this.FilterClearBtn_Click);
            // 
            // ListTabs
            // 
            this.ListTabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ListTabs.Controls.Add(this.TeklaCssPage);
            this.ListTabs.Controls.Add(this.TeklaMtrlPage);
            this.ListTabs.Controls.Add(this.SdnfCssPage);
            this.ListTabs.Controls.Add(this.SdnfMtrlPage);
            this.ListTabs.Controls.Add(this.EtabsCssPage);
            this.ListTabs.Location = new System.Drawing.Point(12, 90);
            this.ListTabs.Name = "ListTabs";
            this.ListTabs.Size = new System.Drawing.Size(560, 460);
            this.TeklaCssGrid.CurrentCellChanged += new EventHandler(this.TeklaCssGrid_CurrentCellChanged);
            this.TeklaMtrlGrid.CurrentCellChanged += new EventHandler(this.TeklaMtrlGrid_CurrentCellChanged);
            // 
            // TeklaViewPanel
            // 
            this.TeklaViewPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.TeklaViewPanel.Location = new System.Drawing.Point(578, 112);
            this.TeklaViewPanel.Name = "TeklaViewPanel";
            this.TeklaViewPanel.Size = new System.Drawing.Size(194, 80);
            // 
            // NordeVanMapDbEditorDlg
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.TeklaViewPanel);
            this.Controls.Add(this.ListTabs);
            this.Controls.Add(this.FilterClearBtn);
            this.Controls.Add(this.FilterApplyBtn);
            this.Controls.Add(this.FilterExactCheck);
            this.Controls.Add(this.FilterValueEdt);
            this.Controls.Add(this.FilterPropertyCombo);
            this.Controls.Add(this.FilterLabel);
            this.Controls.Add(this.DocumentTabs);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "NordeVanMapDbEditorDlg";
            this.Text = "Mapping database editor";
            this.FormClosed += new FormClosedEventHandler(this.NordeVanMapDbEditorDlg_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
