using System;
using System.ComponentModel;
using System.Windows.Forms;
using CalcEditor.DockComponents.VariableGrid;

namespace CalcEditor.DockComponents.VariableGrid
{
    /// <summary>
    /// This component shows the value of watched variables. 
    /// </summary>
    public partial class TVariableWatch : UserControl
    {
        /// <summary>
        /// Must be set before any row updates, because variable lookup reads
        /// CalcEditor.MasterCLC.Context.
        /// </summary>
        public TCalcEditor CalcEditor;

        public TVariableWatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update all rows in the grid with the current values of the variable.
        /// </summary>
        public void UpdateGrid()
        {
            foreach (DataGridViewRow R in Grid.Rows)
                UpdateRow(R);
        }

        /// <summary>
        /// Add a new variable to the grid.
        /// </summary>
        /// <param name="VarName"></param>
        public void AddWatch(string VarName)
        {
            // Null or blank names are ignored and add no row.
            if (String.IsNullOrWhiteSpace(VarName))
                return;
            // One cell per column in grid order: Name, Value, Type, View.
            int I = Grid.Rows.Add(new object[] { VarName, "", "", "" });
            UpdateRow(Grid.Rows[I]);
        }

        /// <summary>
        /// Update one row of the grid with the current value of a variable. The variable name must be in the first column.
        /// </summary>
        /// <param name="R"></param>
        void UpdateRow(DataGridViewRow R)
        {
            Equations4.TVariable Var;
            object Value;
            if (TryGetVariable(R.Cells[Col_Name.Index].Value, out Var, out Value))
            {
                // The value cell is editable only while the name resolves to a variable.
                R.Cells[Col_Value.Index].ReadOnly = false;
                R.Cells[Col_Value.Index].Value = Value;
                // A variable holding null shows "null" as its type rather than a blank.
                R.Cells[Col_Type.Index].Value = (Value == null ? "null" : Value.GetType().Name);
            }
            else
            {
                R.Cells[Col_Value.Index].ReadOnly = true;
                // Unresolved names clear both the value and the type cells.
                R.Cells[Col_Value.Index].Value = R.Cells[Col_Type.Index].Value = "";
            }
        }
        
        /// <summary>
        /// Given a variable name, search the variable in the current and active instances.
        /// </summary>
        /// <param name="_Name"></param>
        /// <param name="Variable"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool TryGetVariable(object _Name, out Equations4.TVariable Variable, out object Value)
        {
            // A freshly added row has no name yet, so it counts as not found.
            if (null == _Name)
            {
                Variable = null;
                Value = null;
                return false;
            }
            string Name = _Name.ToString();

            Equations4.TContext C = CalcEditor.MasterCLC.Context;
            // Scopes are searched innermost first (function run, class instance, CLC), and the
            // first match wins, so a local shadows the same name further out.
            if (TryGetVariable(C.FunctionRuns.Peek(), Name, out Variable, out Value))
                return true;
            if (TryGetVariable(C.ClassInstances.Peek(), Name, out Variable, out Value))
                return true;
            if (TryGetVariable(C.CLCs.Peek(), Name, out Variable, out Value))
                return true;
            return false;
        }

        private bool TryGetVariable(Equations4.IInstance Instance, string Name, out Equations4.TVariable Variable, out object Value)
        {
            if (null == Instance)
            {
                Variable = null;
                Value = null;
                return false;
            }
            if (Instance.Variables.TryGetValue(Name, out Variable))
            {
                // The variable's Index selects its slot in this instance's Values.
                Value = Instance.Values[Variable.Index];
                return true;
            }
            Variable = null;
            Value = null;
            return false;
        }

        /// <summary>
        /// Just handle the view button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 3 is the View button and column 1 is Value, following the AddRange order.
            if (e.RowIndex < 0 || 3 != e.ColumnIndex)
                return ;

            TObjectInspector OI = new TObjectInspector();
            OI.MyShow(Grid[1, e.RowIndex].Value);
        }

        private void Grid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            /* Update this line if the column indexes change.*/
            if (e.RowIndex < 0 || 0 != e.ColumnIndex)
                return;
            // A renamed row can change what any row resolves to, so every row is refreshed.
            UpdateGrid();
        }


    }
}
