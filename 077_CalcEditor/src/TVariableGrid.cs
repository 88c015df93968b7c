/*
 * Shows the variables of the editor's master calculation instance in four grids on tabs, one each
 * for doubles, strings, booleans and objects. UpdateGrids copies the current values into each
 * variable's DefaultValue, then rebinds every grid to a sortable list of the variables of its
 * type. In debugging mode the watch control is brought to the front and refreshed instead. The
 * context menu handlers add, rename, retype or delete entries in the variable collection, then set
 * NeedSave and call UpdateGrids so the grids rebind to the changed collection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Equations4;
using ControlsLibrary;

namespace CalcEditor
{
    public partial class TVariableGrid : UserControl
    {
        /// <summary>
        /// Set once in the constructor and shared with VariableWatch; Variables and Values below
        /// read through it on every access.
        /// </summary>
        internal TCalcEditor CalcEditor;
        private bool _Debugging = false;

        private TVariableCollection Variables { get { return ((TCalcInstance)CalcEditor.MasterCLC).Variables; } }
        private object[] Values { get { return ((TCalcInstance)CalcEditor.MasterCLC).Values; } }

        /// <summary>
        /// Switches which docked child is in front, the watch control or the tab control, and
        /// refreshes whichever one is now active.
        /// </summary>
        public bool Debugging
        {
            get { return _Debugging; }
            set
            {
                _Debugging = value;
                if (value)
                    VariableWatch.BringToFront();
                else
                    TabControl.BringToFront();
                UpdateGrids();
            }
        }

        internal DataGridView Grid
        {
            get
            {
                // The indices follow the order in which the tab pages are added to TabControl; any
                // other index, such as -1 with no tab selected, throws.
                switch (TabControl.SelectedIndex)
                {
                    case 0: return DoubleGrid;
                    case 1: return StringGrid;
                    case 2: return BoolGrid;
                    case 3: return ObjectGrid;
                }
                throw new Exception("Inner exception in TVariableGrid!");
            }
        }

        internal DataGridViewSelectedRowCollection SelectedRows
        {
            get
            {
                // When only cells are selected, their rows are selected too, so commands act on
                // rows. For example, cells in rows 2 and 5 give SelectedRows for rows 2 and 5.
                if (Grid.SelectedRows.Count == 0)
                    foreach (DataGridViewCell Cell in Grid.SelectedCells)
                        Grid.Rows[Cell.RowIndex].Selected = true;
                return Grid.SelectedRows;
            }
        }

        public TVariableGrid(TCalcEditor _CalcEditor)
        {
            // VariableWatch is created in InitializeComponent, so it must run before the editor is
            // passed on.
            InitializeComponent();
            CalcEditor = VariableWatch.CalcEditor = _CalcEditor;
            // With AutoGenerateColumns off, only the designer columns and their DataPropertyName
            // bindings are shown.
            DoubleGrid.AutoGenerateColumns = StringGrid.AutoGenerateColumns = BoolGrid.AutoGenerateColumns = ObjectGrid.AutoGenerateColumns = false;
        }

        public void UpdateGrids()
        {
            if (Debugging)
            {
                VariableWatch.UpdateGrid();
                return;
            }

            // Values is indexed by each variable's Index, so DefaultValue holds the instance's
            // current value before binding.
            foreach (var V in Variables.Values)
                V.DefaultValue = Values[V.Index];

            // Each TColSort is built from its grid before the DataSource is replaced, and Restore
            // is called only after all four grids are rebound.
            TColSort CS = new TColSort(DoubleGrid);
            TColSort CS1 = new TColSort(StringGrid);
            TColSort CS2 = new TColSort(BoolGrid);
            TColSort CS3 = new TColSort(ObjectGrid);

            // Variables are split by runtime type. A variable of none of the four types appears in
            // no grid.
            DoubleGrid.DataSource = new TSortableBindingList<TDouble>(Variables.Values.Where(V => V is TDouble).Cast<TDouble>().ToArray());
            StringGrid.DataSource = new TSortableBindingList<TString>(Variables.Values.Where(V => V is TString).Cast<TString>().ToArray());
            BoolGrid.DataSource = new TSortableBindingList<TBoolean>(Variables.Values.Where(V => V is TBoolean).Cast<TBoolean>().ToArray());
            ObjectGrid.DataSource = new TSortableBindingList<TObject>(Variables.Values.Where(V => V is TObject).Cast<TObject>().ToArray());

            CS.Restore();
            CS1.Restore();
            CS2.Restore();
            CS3.Restore();
        }

        public void AddWatch(string VarName)
        {
            VariableWatch.AddWatch(VarName);
        }

        //INTERFACE
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 3 is the value column in both DoubleGrid and StringGrid. Input variables are
            // shown light green and editable, and all others are white and read-only. BoolGrid
            // does not use this handler.
            if (e.ColumnIndex == 3)
            {
                var DBI = ((sender as DataGridView).Rows[e.RowIndex].DataBoundItem as TVariable);
                e.CellStyle.BackColor = DBI.IsInput ? Color.LightGreen : Color.White;
                (sender as DataGridView).Rows[e.RowIndex].Cells[3].ReadOnly = !DBI.IsInput;
            }
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because a handler is attached, the grid does not show its default error dialog for
            // values it cannot convert.
            e.Cancel = true;
        }


        private void Grid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Only the collection is changed here. The grid removes the row itself, so UpdateGrids
            // is not called.
            Variables.RemoveVariable((e.Row.DataBoundItem as TVariable).Name);
            CalcEditor.NeedSave = true;
        }

        private void StructuredGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 4 is the ViewValue button column. A RowIndex of -1 would be the header row.
            if ((e.RowIndex >= 0) && (e.ColumnIndex == 4))
            {
                // Grid resolves by the selected tab. This handler is attached only to ObjectGrid,
                // which sits on the last tab.
                var DBI = Grid.Rows[e.RowIndex].DataBoundItem as TVariable;
                new TObjectInspector().MyShow(CalcEditor.MasterCLC[DBI]);
            }
        }
        //--


        //CONTMENU
        private void ContMenu_Opening(object sender, CancelEventArgs e)
        {
            // One menu serves all four grids, and SourceControl tells which grid opened it.
            var Grid = ContMenu.SourceControl as DataGridView;

            bool C = Grid.SelectedCells.Count > 0 || Grid.SelectedRows.Count > 0;

            // Object variables cannot be inserted or retyped from this menu.
            CM_InsertVariable.Enabled = Grid != ObjectGrid;
            CM_ToBool.Enabled = C && Grid != BoolGrid;
            CM_ToString.Enabled = C && Grid != StringGrid;
            CM_ToDouble.Enabled = C && Grid != DoubleGrid;
            CM_RenameSelected.Enabled = C;
            CM_ChangeVariableType.Enabled = Grid != ObjectGrid;
        }

        private void CM_InsertVariable_Click(object sender, EventArgs e)
        {
            string _Name = "";
            InputBox ib = new InputBox(StructPath.VarNameRegex);

            ib.StartPosition = FormStartPosition.Manual;
            ib.Location = new Point(Control.MousePosition.X - 50, Control.MousePosition.Y - 30);

            if (!ib.MyShow(SM.Get("RenameVariable"), SM.Get("RenameVariable"), ref _Name)) return;

            // An empty name or a cancelled dialog adds nothing.
            if (_Name == "") return;

            // If the name already exists, answering Yes still goes on to add the new variable.
            if (Variables.ContainsKey(_Name) && MessageBox.Show(SM.Get("VariableAlreadyExists"), "Variable", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Grid is the selected tab's grid, not the menu source. On the object tab no branch
            // matches, yet NeedSave is still set.
            if (Grid == DoubleGrid)
                Variables.AddVariable(new TDouble(_Name));

            if (Grid == StringGrid)
                Variables.AddVariable((TVariable)new TString(_Name));

            if (Grid == BoolGrid)
                Variables.AddVariable((TVariable)new TBoolean(_Name));

            CalcEditor.NeedSave = true;
            UpdateGrids();

        }

        private void CM_RenameSelected_Click(object sender, EventArgs e)
        {
            // Reading SelectedRows first turns selected cells into selected rows, so
            // Grid.SelectedRows[0] below has an entry.
            if (SelectedRows.Count == 0) return;

            TVariable Variable = Grid.SelectedRows[0].DataBoundItem as TVariable;

            string p_Name = Variable.Name;
            InputBox ib = new InputBox(StructPath.VarNameRegex);

            ib.StartPosition = FormStartPosition.Manual;
            ib.Location = new Point(Control.MousePosition.X - 50, Control.MousePosition.Y - 30);

            if (!ib.MyShow(SM.Get("RenameVariable"), SM.Get("RenameVariable"), ref p_Name)) return;

            if (Variables.ContainsKey(p_Name) && MessageBox.Show(SM.Get("VariableAlreadyExists"), "Variable", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Order matters: the code editor and the language rows are updated first, the entry is
            // removed under the old name, and only then is Name changed and the variable added
            // again under p_Name.
            CalcEditor.CodeEditor.RenameVariable(Variable.Name, p_Name);
            CalcEditor.LanguageGrid.DeleteRow("VAR_NAME" + p_Name);
            CalcEditor.LanguageGrid.InsertRow("VAR_NAME" + p_Name, Variable.TranslateName, Variable.Description);
            Variables.RemoveVariable(Variable.Name);

            Variable.Name = p_Name;
            Variables.AddVariable(Variable);

            CalcEditor.NeedSave = true;
            UpdateGrids();
        }

        private void CM_ToDouble_Click(object sender, EventArgs e)
        {
            // Retyping builds a new TDouble that keeps only Name, ESA_ID and Description from the
            // old variable. The same pattern is used for strings and booleans below.
            foreach (DataGridViewRow row in SelectedRows)
            {
                var Variable = row.DataBoundItem as TVariable;
                Variables.RemoveVariable(Variable.Name);
                Variables.AddVariable((TVariable)new TDouble(Variable.Name) { ESA_ID = Variable.ESA_ID, Description = Variable.Description });

            }
            CalcEditor.NeedSave = true;
            UpdateGrids();
        }

        private void CM_ToString_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in SelectedRows)
            {
                var Variable = row.DataBoundItem as TVariable;
                Variables.RemoveVariable(Variable.Name);
                Variables.AddVariable((TVariable)new TString(Variable.Name) { ESA_ID = Variable.ESA_ID, Description = Variable.Description });
            }
            CalcEditor.NeedSave = true;
            UpdateGrids();
        }

        private void CM_ToBool_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in SelectedRows)
            {
                var Variable = row.DataBoundItem as TVariable;
                Variables.RemoveVariable(Variable.Name);
                Variables.AddVariable((TVariable)new TBoolean(Variable.Name) { ESA_ID = Variable.ESA_ID, Description = Variable.Description });
            }
            CalcEditor.NeedSave = true;
            UpdateGrids();
        }

        private void CM_Delete_Click(object sender, EventArgs e)
        {
            // Every selected row, including rows of selected cells, is removed from the collection
            // before the grids rebind.
            foreach (DataGridViewRow row in SelectedRows)
                Variables.RemoveVariable((row.DataBoundItem as TVariable).Name);

            CalcEditor.NeedSave = true;
            UpdateGrids();
        }
        //--

        private bool CheckESAID(string ESA_ID)
        {
            // Null or empty IDs and IDs starting with "Result." are accepted. Any other ID, such
            // as "A.B", must parse through StructPath.ParseKey and report IsCorrect.
            if (string.IsNullOrEmpty(ESA_ID)) return true;
            if (ESA_ID.StartsWith("Result.")) return true;

            return StructPath.ParseKey(ESA_ID).IsCorrect();
        }
    }
}
