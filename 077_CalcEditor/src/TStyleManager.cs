/*
 * Shows the calculation's named user styles in a one-column grid and lets the user create, rename,
 * delete, apply, load, save and prune them. Row 0 of the grid is always a "No style" entry, and
 * the style names follow it in key order, each drawn in its style's Font2. A row click writes the
 * style name and style object into the selected visual components' settings for the preview's
 * active set, then refreshes the preview. UpdateGrid rebuilds the rows and then calls
 * HighlightStyle and UpdateMenu, so any change to the style collection ends with a call to
 * UpdateGrid.
 */
using ControlsLibrary;
using Equations4;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace CalcEditor
{
    //-------------------------------------------------------------------------------------------------------------
    //-------------------------------------------------------------------------------------------------------------
    public class TStyleManager : UserControl
    {
        TPreview Preview;
        /// <summary>
        /// Read through Preview on every access, so it always follows the calculation Preview holds
        /// at that moment.
        /// </summary>
        TUserStyles UserStyles { get { return Preview.Calculation.UserStyles; } }

        IContainer components;
        ToolStrip IconMenu;
        ToolStripButton IM_NewStyle;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton IM_Delete;
        DataGridView Grid;
        DataGridViewTextBoxColumn Col_StyleName;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        ToolStripButton IM_Rename;
        ToolStripSeparator toolStripSeparator2;
        ContextMenuStrip ContMenu;
        ToolStripMenuItem CM_Add;
        ToolStripSeparator toolStripMenuItem1;
        ToolStripMenuItem CM_Rename;
        ToolStripSeparator toolStripMenuItem2;
        ToolStripMenuItem CM_Delete;
        ToolStripButton IM_LoadStyles;
        ToolStripSeparator toolStripSeparator3;
        ToolStripButton IM_SaveStyles;
        OpenFileDialog OpenDialog;
        SaveFileDialog SaveDialog;
        ToolStripMenuItem CM_DeleteUnused;
        ToolStripSeparator toolStripSeparator4;
        ToolStripSeparator toolStripSeparator5;

        //-------------------------------------------------------------------------------------------------------------
        public TStyleManager(TPreview _Preview)
        {
            Preview = _Preview;
            InitializeComponent();
        }

        //-------------------------------------------------------------------------------------------------------------
        public void UpdateGrid()
        {
            // Drawing stays suspended while the rows are cleared and refilled, and is resumed only
            // after the selection and menu are restored.
            CF.SuspendDrawing(Grid);
            Grid.Rows.Clear();

            // Other handlers rely on row 0 being this entry: clicking it removes the style, and
            // rename and delete skip any row index of 0.
            Grid.Rows.Add("No style");

            foreach (var Entry in UserStyles.OrderBy(DE => DE.Key))
            {
                int Index = Grid.Rows.Add(Entry.Key);
                // Each row previews its style through the row font.
                Grid.Rows[Index].DefaultCellStyle.Font = Entry.Value.Font2;
            }

            // Rows.Clear dropped the selection, so it is rebuilt from the components currently
            // selected.
            HighlightStyle();
            UpdateMenu();
            CF.ResumeDrawing(Grid, true);
        }

        //-------------------------------------------------------------------------------------------------------------
        public void HighlightStyle()
        {
            // Example: two components both using "Title" give one name, so that row is selected.
            // "Title" plus "Body" gives two names, and an empty selection gives none; either way
            // the grid selection is cleared.
            string[] StyleNames = Preview.SelectedComponents.Select(VC => VC.Settings[Preview.ActiveSet].StyleName).Distinct().ToArray();

            if (StyleNames.Length == 1)
            {
                foreach (DataGridViewRow Row in Grid.Rows)
                {
                    if (Row.Cells[0].Value.ToString() == StyleNames[0])
                    {
                        Row.Selected = true;
                        Grid.CurrentCell = Row.Cells[0];
                        return;
                    }
                }

                // A single name with no matching row, such as one cleared by deletion, falls back
                // to the "No style" row.
                Grid.Rows[0].Selected = true;
                Grid.CurrentCell = Grid[0, 0];
            }
            else
            {
                Grid.CurrentCell = null;
                Grid.ClearSelection();
            }
        }

        //-------------------------------------------------------------------------------------------------------------
        void IM_NewStyle_Click(object sender, EventArgs e)
        {
            InputBox IB = new InputBox(null) { TopMost = true };

            string Name = "";
            // Only a confirmed dialog continues, with Name holding the entered text.
            if (IB.MyShow(SM.Get("StyleNameCaption"), SM.Get("StyleNamePrompt"), ref Name))
            {
                // With exactly one component selected, the new style starts as a clone of that
                // component's current style. The chained assignment stores the same clone in both
                // UserStyles and the component, so the component is bound to the new named style.
                // Otherwise a fresh TStyle is stored.
                if (Preview.SelectedComponents.Count == 1)
                {
                    UserStyles[Name] = Preview.SelectedComponents[0].Settings[Preview.ActiveSet].Style = Preview.SelectedComponents[0].Settings[Preview.ActiveSet].Style.Clone();
                    Preview.SelectedComponents[0].Settings[Preview.ActiveSet].StyleName = Name;
                }
                else UserStyles[Name] = new TStyle();
                UpdateGrid();
            }
        }

        //-------------------------------------------------------------------------------------------------------------
        void IM_Rename_Click(object sender, EventArgs e)
        {
            // The "No style" row and an empty selection cannot be renamed.
            if (Grid.CurrentCell != null && Grid.CurrentCell.RowIndex > 0)
            {
                InputBox IB = new InputBox(null) { TopMost = true };

                string Old = Grid.CurrentCell.Value.ToString();
                string New = Old;

                // Cancelling, or keeping the same name, leaves everything untouched.
                if (IB.MyShow(SM.Get("StyleNameCaption"), SM.Get("StyleNamePrompt"), ref New) && New != Old)
                {
                    // The same style object is moved to the new key before the old key is dropped.
                    // RenameVCStyle then repoints every component setting that used the old name.
                    UserStyles[New] = UserStyles[Old];
                    UserStyles.Remove(Old);

                    RenameVCStyle(Old, New);

                    // Only the cell text changes and the grid is not rebuilt, so the row may sit
                    // out of key order until the next UpdateGrid.
                    Grid.CurrentCell.Value = New;
                }
            }
        }

        //-------------------------------------------------------------------------------------------------------------
        void IM_Delete_Click(object sender, EventArgs e)
        {
            foreach (var Row in Grid.SelectedRows)
            {
                string Name = ((DataGridViewRow)Row).Cells[0].Value.ToString();
                // Settings using this name are detached first: the name is cleared and each gets
                // its own clone, so they keep their look after the entry is removed.
                RenameVCStyle(Name, "");
                UserStyles.Remove(Name);
            }

            UpdateGrid();
        }

        //-------------------------------------------------------------------------------------------------------------
        void IM_LoadStyles_Click(object sender, EventArgs e)
        {
            // The dialogs start on a default file name in the user data folder.
            OpenDialog.FileName = "DefaultStyles.styles";
            OpenDialog.InitialDirectory = Constants.UserDataFolder;

            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                LoadStylesFromFile(OpenDialog.FileName);
            }
        }

        //-------------------------------------------------------------------------------------------------------------
        void IM_SaveStyles_Click(object sender, EventArgs e)
        {
            SaveDialog.FileName = "DefaultStyles.styles";
            SaveDialog.InitialDirectory = Constants.UserDataFolder;

            if (SaveDialog.ShowDialog() == DialogResult.OK)
            {
                SaveStylesToFile(SaveDialog.FileName);
            }
        }

        //-------------------------------------------------------------------------------------------------------------
        void CM_DeleteUnused_Click(object sender, EventArgs e)
        {
            ClearUnusedStyles();
        }

        //-------------------------------------------------------------------------------------------------------------
        void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A read-only preview or an empty selection changes nothing, though the menu state is
            // still refreshed.
            if (!Preview.ReadOnly && Preview.SelectedComponents.Count > 0)
            {
                if (e.RowIndex == 0)
                {
                    // No style

                    foreach (var VC in Preview.SelectedComponents)
                    {
                        // Row 0 removes the style from every selected component for the active
                        // set.
                        VC.Settings[Preview.ActiveSet].RemovePredefStyle();
                    }
                }
                else if (Control.ModifierKeys == Keys.Control)
                {
                    // Modify All
                    if (Preview.SelectedComponents.Count > 0)
                    {
                        // A Ctrl+click redefines the clicked style from the first selected
                        // component. The existing object is updated in place through TakeFrom
                        // rather than replaced, and that component is then bound to it.
                        string StyleName = Grid[0, e.RowIndex].Value.ToString();

                        UserStyles[StyleName].TakeFrom(Preview.SelectedComponents[0].Settings[Preview.ActiveSet].Style);
                        Preview.SelectedComponents[0].Settings[Preview.ActiveSet].StyleName = StyleName;
                        Preview.SelectedComponents[0].Settings[Preview.ActiveSet].Style = UserStyles[StyleName];

                        Preview.RefreshPreview();
                        UpdateGrid();
                    }
                }
                else
                {
                    // Apply style
                    foreach (var VC in Preview.SelectedComponents)
                    {
                        // A plain click binds every selected component to the clicked name and to
                        // the very style object held in UserStyles, so all of them share one
                        // instance.
                        VC.Settings[Preview.ActiveSet].StyleName = Grid[0, e.RowIndex].Value.ToString();
                        VC.Settings[Preview.ActiveSet].Style = UserStyles[Grid[0, e.RowIndex].Value.ToString()];
                    }

                    Preview.RefreshPreview();
                    Preview.SetPanels();
                }
                // Each of the three branches marks the editor as needing a save.
                Preview.CalcEditor.NeedSave = true;
            }

            UpdateMenu();
        }

        //-------------------------------------------------------------------------------------------------------------
        void UpdateMenu()
        {
            // Rename and delete are enabled only when the current row is a real style, not row 0.
            IM_Delete.Enabled = IM_Rename.Enabled = Grid.CurrentCell != null && Grid.CurrentCell.RowIndex > 0;
            // Saving is enabled only when ParentCalc's style collection is non-empty.
            IM_SaveStyles.Enabled = Preview.CalcEditor.MasterCLC.ParentCalc.UserStyles.Count > 0;
        }

        //-------------------------------------------------------------------------------------------------------------
        void RenameVCStyle(string Old, string New)
        {
            // Every visual component in MasterCLC.ParentCalc is checked, across all of its
            // settings sets and not only the active one.
            foreach (var VC in Preview.CalcEditor.MasterCLC.ParentCalc.VisualComponents.Values)
                foreach (var Set in VC.Settings)
                    if (Set.StyleName == Old)
                    {
                        Set.StyleName = New;

                        // Clearing the name also gives the setting a private copy of its style,
                        // cutting its link to the shared object.
                        if(New == "")
                            Set.Style = Set.Style.Clone();
                    }
        }

        //-------------------------------------------------------------------------------------------------------------
        void SaveStylesToFile(string FileName)
        {
            try
            {
                XmlDocument Doc = new XmlDocument();
                // The file holds a Root element with whatever SaveToXml writes. LoadStylesFromFile
                // reads the Styles child of Root back.
                Doc.AppendChild(Doc.CreateElement("Root"));

                UserStyles.SaveToXml(Doc["Root"]);
                Doc.Save(FileName);
            }
            catch (Exception e)
            {
                // Failures are reported in a message box and not rethrown, so the editor stays
                // open.
                MessageBox.Show(e.Message);
            }
        }
        
        //-------------------------------------------------------------------------------------------------------------
        void LoadStylesFromFile(string FileName)
        {
            try
            {
                XmlDocument Doc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // references.
                Doc.XmlResolver = null;
                Doc.Load(FileName);

                TUserStyles LoadedStyles = new TUserStyles();
                // If Root or Styles is missing, the XmlNode indexer yields null, and the resulting
                // exception is caught below and shown.
                LoadedStyles.LoadFromXML(Doc["Root"]["Styles"]);

                foreach (var Styles in LoadedStyles)
                {
                    // Loading merges rather than replaces. Existing names are updated in place, so
                    // components sharing those objects follow the change; new names are added, and
                    // styles absent from the file are kept.
                    if (UserStyles.ContainsKey(Styles.Key))
                        UserStyles[Styles.Key].TakeFrom(Styles.Value);
                    else UserStyles[Styles.Key] = Styles.Value;
                }
                UpdateGrid();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        //-------------------------------------------------------------------------------------------------------------
        void ClearUnusedStyles()
        {
            // Gathers every style name used by any settings set of any visual component.
            List<string> UsedStyles = new List<string>();

            foreach (var VC in Preview.CalcEditor.MasterCLC.ParentCalc.VisualComponents.Values)
                foreach (var Set in VC.Settings)
                    if (!UsedStyles.Contains(Set.StyleName))
                        UsedStyles.Add(Set.StyleName);

            // The keys are copied to an array first, because removing entries while enumerating
            // the live key collection would break the loop.
            foreach (var Style in Preview.CalcEditor.MasterCLC.ParentCalc.UserStyles.Keys.ToArray())
                if (!UsedStyles.Contains(Style))
                    Preview.CalcEditor.MasterCLC.ParentCalc.UserStyles.Remove(Style);

            UpdateGrid();
        }

        //-------------------------------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts such as ContMenu and is disposed with the
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //-------------------------------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TStyleManager));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_NewStyle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Rename = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Delete = new System.Windows.Forms.ToolStripButton();
            this.IM_SaveStyles = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_LoadStyles = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.Grid = new System.Windows.Forms.DataGridView();
            this.Col_StyleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CM_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_DeleteUnused = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.IconMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.ContMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_NewStyle,
            this.toolStripSeparator1,
            this.IM_Rename,
            this.toolStripSeparator2,
            this.IM_Delete,
            this.IM_SaveStyles,
            this.toolStripSeparator3,
            this.IM_LoadStyles,
            this.toolStripSeparator4,
            this.toolStripSeparator5});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_NewStyle
            // 
            this.IM_NewStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_NewStyle.Image = global::CalcEditor.Properties.Resources.NewDocumentHS;
            resources.ApplyResources(this.IM_NewStyle, "IM_NewStyle");
            this.IM_NewStyle.Name = "IM_NewStyle";
            this.IM_NewStyle.Click += new System.EventHandler(this.IM_NewStyle_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // IM_Rename
            // 
            this.IM_Rename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.IM_Rename, "IM_Rename");
            this.IM_Rename.Image = global::CalcEditor.Properties.Resources.RenameFolderHS;
            this.IM_Rename.Name = "IM_Rename";
            this.IM_Rename.Click += new System.EventHandler(this.IM_Rename_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // IM_Delete
            // 
            this.IM_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.IM_Delete, "IM_Delete");
            this.IM_Delete.Image = global::CalcEditor.Properties.Resources.DeleteFormating;
            this.IM_Delete.Name = "IM_Delete";
            this.IM_Delete.Click += new System.EventHandler(this.IM_Delete_Click);
            // 
            // IM_SaveStyles
            // 
            this.IM_SaveStyles.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.IM_SaveStyles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_SaveStyles.Image = global::CalcEditor.Properties.Resources.Save;
            resources.ApplyResources(this.IM_SaveStyles, "IM_SaveStyles");
            this.IM_SaveStyles.Name = "IM_SaveStyles";
            this.IM_SaveStyles.Click += new System.EventHandler(this.IM_SaveStyles_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // IM_LoadStyles
            // 
            this.IM_LoadStyles.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.IM_LoadStyles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_LoadStyles.Image = global::CalcEditor.Properties.Resources.Open;
            resources.ApplyResources(this.IM_LoadStyles, "IM_LoadStyles");
            this.IM_LoadStyles.Name = "IM_LoadStyles";
            this.IM_LoadStyles.Click += new System.EventHandler(this.IM_LoadStyles_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // Grid
            // 
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToResizeColumns = false;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.Grid.BackgroundColor = System.Drawing.Color.White;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.ColumnHeadersVisible = false;
            this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_StyleName});
            this.Grid.ContextMenuStrip = this.ContMenu;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.GridColor = System.Drawing.Color.Gainsboro;
            this.Grid.MultiSelect = false;
            this.Grid.Name = "Grid";
            this.Grid.ReadOnly = true;
            this.Grid.RowHeadersVisible = false;
            this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Grid.ShowCellToolTips = false;
            this.Grid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseClick);
            // 
            // Col_StyleName
            // 
            resources.ApplyResources(this.Col_StyleName, "Col_StyleName");
            this.Col_StyleName.Name = "Col_StyleName";
            this.Col_StyleName.ReadOnly = true;
            // 
            // ContMenu
            // 
            this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_Add,
            this.toolStripMenuItem1,
            this.CM_Rename,
            this.toolStripMenuItem2,
            this.CM_DeleteUnused,
            this.CM_Delete});
            this.ContMenu.Name = "ContMenu";
            resources.ApplyResources(this.ContMenu, "ContMenu");
            // 
            // CM_Add
            // 
            this.CM_Add.Name = "CM_Add";
            resources.ApplyResources(this.CM_Add, "CM_Add");
            this.CM_Add.Click += new System.EventHandler(this.IM_NewStyle_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // CM_Rename
            // 
            this.CM_Rename.Name = "CM_Rename";
            resources.ApplyResources(this.CM_Rename, "CM_Rename");
            this.CM_Rename.Click += new System.EventHandler(this.IM_Rename_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // CM_DeleteUnused
            // 
            this.CM_DeleteUnused.Name = "CM_DeleteUnused";
            resources.ApplyResources(this.CM_DeleteUnused, "CM_DeleteUnused");
            this.CM_DeleteUnused.Click += new System.EventHandler(this.CM_DeleteUnused_Click);
            // 
            // CM_Delete
            // 
            this.CM_Delete.Name = "CM_Delete";
            resources.ApplyResources(this.CM_Delete, "CM_Delete");
            this.CM_Delete.Click += new System.EventHandler(this.IM_Delete_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // OpenDialog
            // 
            this.OpenDialog.FileName = "openFileDialog1";
            resources.ApplyResources(this.OpenDialog, "OpenDialog");
            // 
            // SaveDialog
            // 
            resources.ApplyResources(this.SaveDialog, "SaveDialog");
            // 
            // TStyleManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.IconMenu);
            this.Name = "TStyleManager";
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ContMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
