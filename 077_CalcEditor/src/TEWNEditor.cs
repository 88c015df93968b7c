/*
 * Edits a table of message codes, each with a description and a solution, and keeps the table in
 * an XML file named by the calculation header's EWNSource. The grid and EWN_List are synced both
 * ways: UpdateGrid fills the grid from the list after a load, and UpdateEWN rebuilds the list from
 * the grid just before a save. Loading happens once on construction and again whenever the header
 * reports an EWNSource change, so the Open command only writes the header and lets that event do
 * the reload. Both file dialogs refuse paths outside Constants.EWNFilesFolder.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ControlsLibrary;
using Telerik.WinControls.UI;

namespace CalcEditor
{
    public class TEWNEditor : UserControl
    {
        /// <summary>
        /// Owning editor; its MasterCLC is cast to TCalcInstance to reach the header that stores
        /// the file name.
        /// </summary>
        private TCalcEditor CalcEditor;

        /// <summary>
        /// The getter prefixes EWNFilesFolder (none without a file), and the header keeps the value
        /// relative to that folder.
        /// </summary>
        private string EWNFile
        {
            get
            {
                string Source = ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.Header.EWNSource;
                // An empty or null header value gives "", which LoadFromFile treats as no file and
                // IM_Save treats as needing Save As.
                return string.IsNullOrEmpty(Source) ? "" : Constants.EWNFilesFolder + Source;
            }
            set { 
                ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.Header.EWNSource = value;
            }
        }

        /// <summary>
        /// Codes and their texts as of the last load or save; between those moments the grid holds
        /// the live edits.
        /// </summary>
        private TEWN_List EWN_List = new TEWN_List();

        // Конструкция
        public TEWNEditor(TCalcEditor _CalcEditor)
        {
            CalcEditor = _CalcEditor;
            InitializeComponent();
            // This load runs before the PropertyChanged subscription, so it is the only load not
            // triggered by the header.
            LoadFromFile(EWNFile);
            ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.Header.PropertyChanged
                += new System.ComponentModel.PropertyChangedEventHandler(Header_PropertyChanged);
        }

        #region Загрузка-сохранение в файл значений ошибок-предупреждений-сообщений
        /// <summary>
        /// A failure is shown in a message box and leaves the grid as it was, since UpdateGrid is
        /// only reached after LoadFromXML returns.
        /// </summary>
        private void LoadFromFile(string Filename)
        {
            try
            {
                if (!string.IsNullOrEmpty(Filename))
                {
                    EWN_List.LoadFromXML(Filename);
                    UpdateGrid();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(SM.Get("EWN_LoadError") + e.Message);
            }
        }

        private void SaveToFile(string Filename)
        {
            try
            {
                // The list is rebuilt from the grid first so unsaved edits reach the file.
                UpdateEWN();

                EWN_List.SaveToXML(Filename);
                EWNFile = Filename;
                EWN_ListCollection.Clear();
                // Clears the yellow marks set by Grid_CellValidating, showing every row as saved.
                foreach (DataGridViewRow R in Grid.Rows)
                    R.DefaultCellStyle.BackColor = System.Drawing.Color.White;

            }
            catch (Exception e)
            {
                MessageBox.Show(SM.Get("EWN_SaveError") + e.Message);
            }
        }
        #endregion

        #region Обновление списка EWN

        private void UpdateEWN()
        {
            EWN_List.Clear();

            // The last grid row is the new-row placeholder and is skipped, as are rows whose code
            // cell is empty.
            for (int r = 0; r < Grid.Rows.Count - 1; r++)
                if (Grid[0, r].Value != null)
                {
                    // если редактируется, берется существующая строка для таблицы символов
                    TEWN_Item EWN_Item = Grid.Rows[r].Tag is TEWN_Item ?
                        Grid.Rows[r].Tag as TEWN_Item : new TEWN_Item(new string[1], new string[1]);

                    EWN_Item.Description[0] = (Grid[1, r].Value ?? "").ToString();
                    EWN_Item.Solution[0] = (Grid[2, r].Value ?? "").ToString();

                    EWN_List[Grid[0, r].Value.ToString()] = EWN_Item;
                }
        }

        private void UpdateGrid()
        {
            Grid.Rows.Clear();

            foreach (var P in EWN_List)
            {
                int N = Grid.Rows.Add(P.Key, P.Value.Description[0], P.Value.Solution[0]);
                // The Tag links the row to its item so UpdateEWN can reuse it.
                Grid.Rows[N].Tag = P.Value;
            }
        }


        #endregion

        #region Обновление при смене файла в заголовке
        private void Header_PropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs E)
        {
            // Changes to other header properties are ignored.
            if (E.PropertyName == "EWNSource")
                LoadFromFile(EWNFile);
        }
        #endregion

        #region Меню
        private void IM_New_Click(object sender, EventArgs e)
        {
            // A row count of 1 means only the new-row placeholder is present, so an empty table is
            // cleared without asking.
            if (Grid.Rows.Count == 1 || MessageBox.Show(SM.Get("EWN_Clear"), "EWN", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                EWNFile = "";
                Grid.Rows.Clear();
                EWN_List.Clear();
            }
        }

        private void IM_Open_Click(object sender, EventArgs e)
        {
            OpenDialog.InitialDirectory = Constants.EWNFilesFolder;
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                // No load here: setting the header value raises Header_PropertyChanged, which
                // calls LoadFromFile.
                EWNFile = OpenDialog.FileName;
            }
        }

        private void IM_Save_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(EWNFile))
                IM_SaveAs_Click(sender, e);
            else
                SaveToFile(EWNFile);
        }

        private void IM_SaveAs_Click(object sender, EventArgs e)
        {
            SaveDialog.InitialDirectory = Constants.EWNFilesFolder;
            if (SaveDialog.ShowDialog() == DialogResult.OK)
                SaveToFile(SaveDialog.FileName);
        }
        #endregion

        private void Dialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Setting e.Cancel keeps the dialog open so another path can be chosen.
            if (!((FileDialog)sender).FileName.StartsWith(Constants.EWNFilesFolder))
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(string.Format(SM.Get("EWN_TargetDir"), Constants.EWNFilesFolder));
                e.Cancel = true;
            }
        }

        #region Обработка ввода в таблицу

        /// <summary>
        /// A code is rejected if it is empty, if its first character is not E, W, N or S, or if it
        /// contains '+'; for example "W12" passes while "X1" and "E+1" fail, and cancelling keeps
        /// the cell in edit mode. Separately, a cell whose new text differs from its stored value
        /// turns its row yellow until the next save or load. The placeholder row is excluded from
        /// both checks.
        /// </summary>
        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // редактирование кодов [0]
            if (e.ColumnIndex == 0 && e.RowIndex < Grid.Rows.Count - 1)
            {
                // Валидация кодов - тупо первый символ E,W,N,S
                string V = e.FormattedValue.ToString();

                bool Bad = string.IsNullOrEmpty(V) ||
                    V[0] != 'E' && V[0] != 'W' && V[0] != 'N' && V[0] != 'S' ||
                    V.Contains("+");

                if (Bad)
                    MessageBox.Show(SM.Get("EWN_CodeError"), SM.Get("EWN_CodeErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                e.Cancel = Bad;
            }

            // окрашивание измененных полей

            if (e.RowIndex < Grid.Rows.Count - 1)
            {
                // The stored value becomes a string, with null as "", before it is compared with
                // the formatted text, so an untouched empty cell does not count as changed.
                bool Mod = !object.Equals((Grid[e.ColumnIndex, e.RowIndex].Value ?? "").ToString(), e.FormattedValue);

                if (Mod)
                    Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            }

        }
        #endregion

        #region Компоненты формы

        private System.ComponentModel.IContainer components = null;
        private DataGridView Grid;
        private ToolStrip IconMenu;
        private ToolStripButton IM_New;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton IM_Open;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton IM_Save;
        private ToolStripSeparator toolStripSeparator5;
        private OpenFileDialog OpenDialog;
        private SaveFileDialog SaveDialog;
        private ToolStripButton IM_SaveAs;
        private DataGridViewTextBoxColumn Col_Code;
        private ETBColumn Col_Description;
        private ETBColumn Col_Solution;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both dialogs are wired to Dialog_FileOk, so Open and Save As apply the same folder
        /// check.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TEWNEditor));
            this.Grid = new DataGridView();
            this.IconMenu = new ToolStrip();
            this.IM_New = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.IM_Open = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.IM_Save = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.IM_SaveAs = new ToolStripButton();
            this.OpenDialog = new OpenFileDialog();
            this.SaveDialog = new SaveFileDialog();
            this.Col_Code = new DataGridViewTextBoxColumn();
            this.Col_Description = new ETBColumn();
            this.Col_Solution = new ETBColumn();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Columns.AddRange(new DataGridViewColumn[] {
                this.Col_Code,
                this.Col_Description,
                this.Col_Solution});
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.Name = "Grid";
            this.Grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.Grid_CellValidating);
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new ToolStripItem[] {
                this.IM_New,
                this.toolStripSeparator6,
                this.IM_Open,
                this.toolStripSeparator2,
                this.IM_Save,
                this.toolStripSeparator5,
                this.IM_SaveAs});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_New
            // 
            this.IM_New.Image = global::CalcEditor.Properties.Resources.NewDocumentHS;
            resources.ApplyResources(this.IM_New, "IM_New");
            this.IM_New.Name = "IM_New";
            this.IM_New.Click += new EventHandler(this.IM_New_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // IM_Open
            // 
            this.IM_Open.Image = global::CalcEditor.Properties.Resources.Open;
            resources.ApplyResources(this.IM_Open, "IM_Open");
            this.IM_Open.Name = "IM_Open";
            this.IM_Open.Click += new EventHandler(this.IM_Open_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // IM_Save
            // 
            this.IM_Save.Image = global::CalcEditor.Properties.Resources.Save;
            resources.ApplyResources(this.IM_Save, "IM_Save");
            this.IM_Save.Name = "IM_Save";
            this.IM_Save.Click += new EventHandler(this.IM_Save_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // IM_SaveAs
            // 
            this.IM_SaveAs.Image = global::CalcEditor.Properties.Resources.Save;
            resources.ApplyResources(this.IM_SaveAs, "IM_SaveAs");
            this.IM_SaveAs.Name = "IM_SaveAs";
            this.IM_SaveAs.Click += new EventHandler(this.IM_SaveAs_Click);
            // 
            // OpenDialog
            // 
            this.OpenDialog.DefaultExt = "xml";
            resources.ApplyResources(this.OpenDialog, "OpenDialog");
            this.OpenDialog.RestoreDirectory = true;
            this.OpenDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.Dialog_FileOk);
            // 
            // SaveDialog
            // 
            this.SaveDialog.DefaultExt = "xml";
            resources.ApplyResources(this.SaveDialog, "SaveDialog");
            this.SaveDialog.RestoreDirectory = true;
            this.SaveDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.Dialog_FileOk);
            // 
            // Col_Code
            // 
            this.Col_Code.FillWeight = 20F;
            resources.ApplyResources(this.Col_Code, "Col_Code");
            this.Col_Code.Name = "Col_Code";
            // 
            // Col_Description
            // 
            resources.ApplyResources(this.Col_Description, "Col_Description");
            this.Col_Description.Name = "Col_Description";
            this.Col_Description.Resizable = DataGridViewTriState.True;
            this.Col_Description.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Col_Solution
            // 
            resources.ApplyResources(this.Col_Solution, "Col_Solution");
            this.Col_Solution.Name = "Col_Solution";
            this.Col_Solution.Resizable = DataGridViewTriState.True;
            this.Col_Solution.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // TEWNEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.IconMenu);
            this.Name = "TEWNEditor";
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
