/*
 * Shows a modal editor around a menu tree passed in by the caller, beside a grid of the
 * calculation templates found under the templates folder and a gallery of images. Template rows
 * are dragged from the grid into the tree, tree nodes dragged onto the grid are removed, and
 * clicking a gallery tile sets the image of the selected node. The tree is edited in place; MyShow
 * then saves it to XML or reloads it, depending on how the dialog closed. The closing handler asks
 * whether to save when the dialog was not confirmed.
 */
using ControlsLibrary;
using Equations4;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using User.MenuEditor;

namespace User
{
    internal class TMenuEditor : Form
    {
        /// <summary>
        /// The caller's tree, reparented into this form's top-left panel; all edits act on it
        /// directly.
        /// </summary>
        TMenuTree Tree;
        /// <summary>
        /// Grid selection captured at the last cell mouse-down, reapplied just before a grid drag
        /// starts.
        /// </summary>
        DataGridViewSelectedRowCollection SelectedRows;
        IContainer components;
        TFilteredGrid Grid;
        SplitContainer SplitCont;
        /// <summary>
        /// Backing table for the grid; TMenuTree reads its CalculationName and FileName cells when
        /// rows are dropped on the tree.
        /// </summary>
        DataTable Calculations = new DataTable();
        ListView Gallery;
        ImageList ImgList;
        ToolStrip IconMenu;
        ContextMenuStrip ContMenu;
        ToolStripMenuItem CM_NewFolder;
        ToolStripMenuItem CM_NewSubFolder;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem CM_RenameFolder;
        ToolStripSeparator toolStripSeparator2;
        ToolStripMenuItem CM_Delete;
        ToolStripButton IM_AddFolder;
        ToolStripSeparator toolStripSeparator6;
        ToolStripButton IM_AdSubFolder;
        ToolStripSeparator toolStripSeparator7;
        ToolStripButton IM_Rename;
        ToolStripSeparator toolStripSeparator8;
        ToolStripButton IM_Remove;
        ToolStripButton IM_OK;
        ToolStripSeparator toolStripSeparator3;
        ToolStripSeparator toolStripSeparator4;
        SplitContainer HorizontalSplit;
        ToolStripMenuItem CM_SaveAsPackage;
        ToolStripSeparator toolStripMenuItem1;
        SaveFileDialog SaveDialog;
        /// <summary>
        /// Where a press on an already selected row began; Point.Empty means no grid drag is
        /// pending.
        /// </summary>
        Point LastClick = Point.Empty;
        internal TMenuEditor(TMenuTree _Tree)
        {
            InitializeComponent();

            Tree = _Tree;
            // Hosting the tree here with this form's image list lets node image keys resolve
            // against the gallery images loaded below.
            Tree.Parent = HorizontalSplit.Panel1;
            Tree.Dock = DockStyle.Fill;
            Tree.ImageList = ImgList;
            Tree.ContextMenuStrip = ContMenu;
            Tree.AfterSelect += Tree_AfterSelect;
            // Called once with no event so toolbar and menu states match the current selection
            // before the form opens.
            Tree_AfterSelect(Tree, null);


            // Column order must match the object array built in FillCalculationTable.
            Calculations.Columns.Add("CalculationName");
            Calculations.Columns.Add("CalculationDescription");
            Calculations.Columns.Add("Normcode");
            Calculations.Columns.Add("Material");
            Calculations.Columns.Add("Author");
            Calculations.Columns.Add("FileName");

            FillCalculationTable(Constants.TemplatesFolder);
            Grid.DataSource = Calculations;
            // Column 0 holds the name; a weight of 400 against the default 100 gives it four times
            // the share of the fill width.
            Grid.Columns[0].FillWeight = 400;

            // IMG PANEL
            Gallery.Columns.Add("", 120); Gallery.Columns.Add("", 120); Gallery.Columns.Add("", 120); Gallery.Columns.Add("", 120);
            foreach (System.Collections.DictionaryEntry Image in User.MenuEditor.Images.ResourceManager.GetResourceSet(Thread.CurrentThread.CurrentUICulture, true, true))
            {
                string Key = Image.Key.ToString();
                string Group = "Icons";
                // Prefixes pick the group and are cut from the shown text only: a key "Dir_X"
                // shows as "X" under Directory while item and image list keep "Dir_X" as key; keys
                // matching neither prefix go to Icons.
                if (Key.StartsWith("Flag")) { Key = Key.Substring(5); Group = "Flags"; }
                if (Key.StartsWith("Dir_")) { Key = Key.Substring(4); Group = "Directory"; }
                Gallery.Items.Add(new ListViewItem(Key, Gallery.Groups[Group]) { ImageKey = Image.Key.ToString() });
                ImgList.Images.Add(Image.Key.ToString(), (Image.Value as Image));
            }
        }

        public bool MyShow()
        {
            // OK saves the in-place edits; any other result reloads the tree from the XML file,
            // discarding them.
            if (ShowDialog() == DialogResult.OK)
            {
                Tree.SaveToXML();
                return true;
            }
            else
            {
                Tree.LoadFromXML();
                return false;
            }
        }

        #region >---===  EVENTS  ===<---
        private void TMenuEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing without OK asks first: Yes turns the result into OK so MyShow saves, Cancel
            // keeps the form open, No closes and MyShow reloads. IM_OK sets OK before closing, so
            // it skips the prompt.
            if (DialogResult != DialogResult.OK)
            {
                DialogResult answer = MessageBox.Show(SM.Get("SaveChanges"), "Menu editor", MessageBoxButtons.YesNoCancel);
                if (answer == DialogResult.Yes)
                    DialogResult = DialogResult.OK;
                e.Cancel = (answer == DialogResult.Cancel);
            }
        }
        private void ContMenu_Opening(object sender, CancelEventArgs e)
        {
            CM_SaveAsPackage.Enabled = Tree.SelectedNode is TDirNode;
        }
        private void IM_NewFolder_Click(object sender, EventArgs e)
        {
            // A new folder becomes a sibling of the selection, landing at the top level when the
            // selection is top-level or nothing is selected.
            if (Tree.SelectedNode != null) Tree.InsertNode(new TDirNode(), Tree.SelectedNode.Parent);
            else Tree.InsertNode(new TDirNode(), null);
        }
        private void IM_NewSubFolder_Click(object sender, EventArgs e)
        {
            // With nothing selected InsertNode falls back to the top level, though the button and
            // menu item are disabled then.
            Tree.InsertNode(new TDirNode(), Tree.SelectedNode);
        }
        private void IM_RenameFolder_Click(object sender, EventArgs e)
        {
            if (Tree.SelectedNode != null)
                Tree.SelectedNode.BeginEdit();
        }
        private void CM_SaveAsPackage_Click(object sender, EventArgs e)
        {
            if (Tree.SelectedNode is TDirNode)
            {
                SaveDialog.InitialDirectory = Constants.PackagesFolder;
                if (SaveDialog.ShowDialog() == DialogResult.OK)
                {
                    (Tree.SelectedNode as TDirNode).SaveAsPackage(SaveDialog.FileName);
                }
            }
        }
        private void IM_Delete_Click(object sender, EventArgs e)
        {
            if (Tree.SelectedNode != null)
            {
                Tree.SelectedNode.Remove();
            }
        }
        private void IM_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // An empty tooltip marks nodes that may take subfolders and be renamed; nodes with a
            // tooltip, such as package nodes holding their file name, keep these actions off.
            IM_AdSubFolder.Enabled = IM_Rename.Enabled = (Tree.SelectedNode != null) && (Tree.SelectedNode.ToolTipText == "");
            IM_Remove.Enabled = (Tree.SelectedNode != null);
            CM_NewSubFolder.Enabled = CM_RenameFolder.Enabled = (Tree.SelectedNode != null) && (Tree.SelectedNode.ToolTipText == "");
            CM_Delete.Enabled = (Tree.SelectedNode != null);
        }
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only below the header, with the left button down, after a press armed
            // in Grid_CellMouseDown, and once CF.Dist between that press and the current point
            // exceeds 5.
            if (e.Y > Grid.ColumnHeadersHeight && e.Button == MouseButtons.Left && LastClick != Point.Empty && CF.Dist(LastClick, e.Location) > 5)
            {
                // Rows held in SelectedRows are reapplied so the dragged collection is the
                // selection captured at mouse-down.
                foreach (DataGridViewRow Row in Grid.Rows)
                    Row.Selected = SelectedRows.Contains(Row);

                Grid.DoDragDrop(Grid.SelectedRows, DragDropEffects.All);
                // Disarms the drag so one press cannot start a second one.
                LastClick = Point.Empty;
            }
        }
        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Arms only on a row that is already selected; a press elsewhere, or on the header
            // (index -1), clears it.
            if (e.RowIndex >= 0 && Grid.Rows[e.RowIndex].Selected)
            {
                LastClick = e.Location;
            }
            else
                LastClick = Point.Empty;
            SelectedRows = Grid.SelectedRows;
        }
        private void Grid_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        private void Grid_DragDrop(object sender, DragEventArgs e)
        {
            // A tree node dropped on the grid is removed from the tree, deleting it by drag; grid
            // rows dropped back here match none of the three types and are ignored.
            TNode Node = e.Data.GetData(typeof(TDirNode)) as TDirNode;
            if (Node == null) Node = e.Data.GetData(typeof(TCLCNode)) as TCLCNode;
            if (Node == null) Node = e.Data.GetData(typeof(TPackageNode)) as TPackageNode;
            if (Node != null)
                Node.Remove();
        }
        private void Gallery_Click(object sender, EventArgs e)
        {
            if (Gallery.FocusedItem != null && Tree.SelectedNode != null)
            {
                Tree.SelectedNode.SelectedImageKey = Tree.SelectedNode.ImageKey = Gallery.FocusedItem.ImageKey;
                // With Ctrl held, the same image is also copied to every descendant.
                if (ModifierKeys.HasFlag(Keys.Control))
                    foreach (TreeNode SubNode in AllChilds(Tree.SelectedNode))
                        SubNode.SelectedImageKey = SubNode.ImageKey = Gallery.FocusedItem.ImageKey;
            }
        }
        #endregion

        #region >---===  FUNCTIONS  ===<---
        private void FillCalculationTable(string Path)
        {
            try
            {
                string CF = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
                // The prefix length comes from the templates root, not Path, so at any depth the
                // stored name is relative to that root; e.g. a 10-character root and a
                // 25-character file name leave the last 15.
                int PrefixLength = Constants.TemplatesFolder.Length;
                DirectoryInfo DI = new DirectoryInfo(Path);
                // Subfolders are scanned first, so their templates come before this folder's own
                // files in the table.
                foreach (DirectoryInfo D in DI.GetDirectories())
                { FillCalculationTable(D.FullName); }

                foreach (FileInfo FI in DI.GetFiles("*.clc"))
                {
                    // A file whose header cannot be read is skipped silently and gets no row.
                    try
                    {
                        THeader Header = new THeader(FI.FullName);
                        Calculations.Rows.Add(new object[] { Header.LocalFormName, Header.LocalFormDescription, Header.NormCode.ToString(),
                                                             Header.Material.ToString(), Header.Autor, Header.FileName.Substring(PrefixLength) });
                    }
                    catch { }
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message, SM.Get("MainForm_Error")); }
        }
        /// <summary>
        /// Depth-first, pre-order list of all descendants, not including ParentNode.
        /// </summary>
        private List<TreeNode> AllChilds(TreeNode ParentNode)
        {
            List<TreeNode> Childs = new List<TreeNode>();
            foreach (TreeNode Node in ParentNode.Nodes)
            {
                Childs.Add(Node);
                Childs.AddRange(AllChilds(Node));
            }
            return Childs;
        }

        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaches the handler the constructor added to the tree that was passed in.
            if (disposing && (Tree != null))
                Tree.AfterSelect -= Tree_AfterSelect;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: SplitCont's fixed left pane holds the toolbar and HorizontalSplit,
        /// whose top panel gets the tree in the constructor and whose fixed bottom panel holds the
        /// gallery; the right pane holds the read-only, full-row-select grid. Texts and sizes come
        /// from the form's resources via ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TMenuEditor));
            this.SplitCont = new System.Windows.Forms.SplitContainer();
            this.HorizontalSplit = new System.Windows.Forms.SplitContainer();
            this.Gallery = new System.Windows.Forms.ListView();
            this.ImgList = new System.Windows.Forms.ImageList(this.components);
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_AddFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_AdSubFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Rename = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Remove = new System.Windows.Forms.ToolStripButton();
            this.IM_OK = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Grid = new ControlsLibrary.TFilteredGrid();
            this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CM_NewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_NewSubFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_RenameFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_SaveAsPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).BeginInit();
            this.SplitCont.Panel1.SuspendLayout();
            this.SplitCont.Panel2.SuspendLayout();
            this.SplitCont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HorizontalSplit)).BeginInit();
            this.HorizontalSplit.Panel2.SuspendLayout();
            this.HorizontalSplit.SuspendLayout();
            this.IconMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.ContMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitCont
            // 
            resources.ApplyResources(this.SplitCont, "SplitCont");
            this.SplitCont.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitCont.Name = "SplitCont";
            // 
            // SplitCont.Panel1
            // 
            this.SplitCont.Panel1.Controls.Add(this.HorizontalSplit);
            this.SplitCont.Panel1.Controls.Add(this.IconMenu);
            // 
            // SplitCont.Panel2
            // 
            this.SplitCont.Panel2.Controls.Add(this.Grid);
            // 
            // HorizontalSplit
            // 
            resources.ApplyResources(this.HorizontalSplit, "HorizontalSplit");
            this.HorizontalSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.HorizontalSplit.Name = "HorizontalSplit";
            // 
            // HorizontalSplit.Panel2
            // 
            this.HorizontalSplit.Panel2.Controls.Add(this.Gallery);
            // 
            // Gallery
            // 
            this.Gallery.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.Gallery, "Gallery");
            // The groups are made here: Mono reads no list view group from a resource.
            this.Gallery.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            new System.Windows.Forms.ListViewGroup("Directory", "Directory"),
            new System.Windows.Forms.ListViewGroup("Flags", "Flags"),
            new System.Windows.Forms.ListViewGroup("Icons", "Icons")});
            this.Gallery.LargeImageList = this.ImgList;
            this.Gallery.MultiSelect = false;
            this.Gallery.Name = "Gallery";
            this.Gallery.SmallImageList = this.ImgList;
            this.Gallery.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.Gallery.TileSize = new System.Drawing.Size(150, 30);
            this.Gallery.UseCompatibleStateImageBehavior = false;
            this.Gallery.View = System.Windows.Forms.View.Tile;
            this.Gallery.Click += new System.EventHandler(this.Gallery_Click);
            // 
            // ImgList
            // 
            this.ImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ImgList, "ImgList");
            this.ImgList.TransparentColor = System.Drawing.Color.White;
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_AddFolder,
            this.toolStripSeparator6,
            this.IM_AdSubFolder,
            this.toolStripSeparator7,
            this.IM_Rename,
            this.toolStripSeparator8,
            this.IM_Remove,
            this.IM_OK,
            this.toolStripSeparator3,
            this.toolStripSeparator4});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_AddFolder
            // 
            this.IM_AddFolder.Image = global::User.Properties.Resources.NewFolderHS;
            resources.ApplyResources(this.IM_AddFolder, "IM_AddFolder");
            this.IM_AddFolder.Name = "IM_AddFolder";
            this.IM_AddFolder.Click += new System.EventHandler(this.IM_NewFolder_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // IM_AdSubFolder
            // 
            this.IM_AdSubFolder.Image = global::User.Properties.Resources.NewFolderHS;
            resources.ApplyResources(this.IM_AdSubFolder, "IM_AdSubFolder");
            this.IM_AdSubFolder.Name = "IM_AdSubFolder";
            this.IM_AdSubFolder.Click += new System.EventHandler(this.IM_NewSubFolder_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // IM_Rename
            // 
            this.IM_Rename.Image = global::User.Properties.Resources.RenameFolderHS;
            resources.ApplyResources(this.IM_Rename, "IM_Rename");
            this.IM_Rename.Name = "IM_Rename";
            this.IM_Rename.Click += new System.EventHandler(this.IM_RenameFolder_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // IM_Remove
            // 
            this.IM_Remove.Image = global::User.Properties.Resources.DeleteHS;
            resources.ApplyResources(this.IM_Remove, "IM_Remove");
            this.IM_Remove.Name = "IM_Remove";
            this.IM_Remove.Click += new System.EventHandler(this.IM_Delete_Click);
            // 
            // IM_OK
            // 
            this.IM_OK.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.IM_OK, "IM_OK");
            this.IM_OK.Image = global::User.Properties.Resources.OK;
            this.IM_OK.Name = "IM_OK";
            this.IM_OK.Click += new System.EventHandler(this.IM_OK_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // Grid
            // 
            this.Grid.AllowDrop = true;
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToOrderColumns = true;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.Name = "Grid";
            this.Grid.ReadOnly = true;
            this.Grid.RowHeadersVisible = false;
            this.Grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.Grid.RowTemplate.Height = 25;
            this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseDown);
            this.Grid.DragDrop += new System.Windows.Forms.DragEventHandler(this.Grid_DragDrop);
            this.Grid.DragOver += new System.Windows.Forms.DragEventHandler(this.Grid_DragOver);
            this.Grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseMove);
            // 
            // ContMenu
            // 
            this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_NewFolder,
            this.CM_NewSubFolder,
            this.toolStripSeparator1,
            this.CM_RenameFolder,
            this.toolStripSeparator2,
            this.CM_SaveAsPackage,
            this.toolStripMenuItem1,
            this.CM_Delete});
            this.ContMenu.Name = "ContMenu";
            resources.ApplyResources(this.ContMenu, "ContMenu");
            this.ContMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContMenu_Opening);
            // 
            // CM_NewFolder
            // 
            this.CM_NewFolder.Name = "CM_NewFolder";
            resources.ApplyResources(this.CM_NewFolder, "CM_NewFolder");
            this.CM_NewFolder.Click += new System.EventHandler(this.IM_NewFolder_Click);
            // 
            // CM_NewSubFolder
            // 
            this.CM_NewSubFolder.Name = "CM_NewSubFolder";
            resources.ApplyResources(this.CM_NewSubFolder, "CM_NewSubFolder");
            this.CM_NewSubFolder.Click += new System.EventHandler(this.IM_NewSubFolder_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // CM_RenameFolder
            // 
            this.CM_RenameFolder.Name = "CM_RenameFolder";
            resources.ApplyResources(this.CM_RenameFolder, "CM_RenameFolder");
            this.CM_RenameFolder.Click += new System.EventHandler(this.IM_RenameFolder_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // CM_SaveAsPackage
            // 
            this.CM_SaveAsPackage.Name = "CM_SaveAsPackage";
            resources.ApplyResources(this.CM_SaveAsPackage, "CM_SaveAsPackage");
            this.CM_SaveAsPackage.Click += new System.EventHandler(this.CM_SaveAsPackage_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // CM_Delete
            // 
            this.CM_Delete.Name = "CM_Delete";
            resources.ApplyResources(this.CM_Delete, "CM_Delete");
            this.CM_Delete.Click += new System.EventHandler(this.IM_Delete_Click);
            // 
            // SaveDialog
            // 
            resources.ApplyResources(this.SaveDialog, "SaveDialog");
            // 
            // TMenuEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SplitCont);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "TMenuEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TMenuEditor_FormClosing);
            this.SplitCont.Panel1.ResumeLayout(false);
            this.SplitCont.Panel1.PerformLayout();
            this.SplitCont.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).EndInit();
            this.SplitCont.ResumeLayout(false);
            this.HorizontalSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HorizontalSplit)).EndInit();
            this.HorizontalSplit.ResumeLayout(false);
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ContMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #endregion

    }
}
