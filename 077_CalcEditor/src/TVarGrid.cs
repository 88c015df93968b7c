/*
 * Shows the master calculation's variables in three tabbed grids, one each for TDouble, TString
 * and TBoolean, and each row's Tag holds the variable it shows. UpdateGrids rebuilds every row
 * from ParentCalc.Variables. The CellValidating handlers write edits of the first two columns back
 * into the tagged variable, set the editor's NeedSave and raise InputChanged. A cell mouse-down
 * records the pointer position and the selected rows, and a later left-button move more than 5
 * away, by CF.Dist, starts a copy drag of those variables. CalcEditor must be assigned before
 * UpdateGrids runs or any cell is validated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Equations4;

namespace CalcEditor
{
    using System.Drawing;
    public partial class TVarGrid : UserControl
    {
        /// <summary>
        /// Raised after every validation in any of the three grids, including one that was
        /// cancelled or touched a column that writes nothing.
        /// </summary>
        public event System.EventHandler InputChanged;
        /// <summary>
        /// Raised with the clicked grid as sender and null arguments when the button column, index
        /// 3, of a data row is clicked.
        /// </summary>
        public event System.EventHandler SendVariables;

        internal TCalcEditor CalcEditor;
        /// <summary>
        /// Point.Empty means no drag is pending; it is reset once a drag starts, so one press
        /// starts at most one drag.
        /// </summary>
        private Point LastClick;
        /// <summary>
        /// Rows selected at mouse-down, kept so that the drag carries them even if the click has
        /// since changed the selection.
        /// </summary>
        private List<DataGridViewRow> LastSelection = new List<DataGridViewRow>();

        /// <summary>
        /// Maps the selected tab to its grid in tab order; an index of -1, when no tab is selected,
        /// or any other value throws.
        /// </summary>
        internal DataGridView Grid
        {
            get
            {
                switch(TabControl.SelectedIndex)
                {
                    case 0: return DoubleGrid;
                    case 1: return StringGrid;
                    case 2: return BoolGrid;
                    default : throw new Exception("Inner exception in TVariableGrid!");
                }

            }
        }

        internal DataGridViewSelectedRowCollection SelectedRows
        {
            get
            {
                // When only cells are selected, their whole rows are selected first, so reading
                // this property can change the grid's selection.
                if (Grid.SelectedRows.Count == 0)
                {
                    foreach (DataGridViewCell c in Grid.SelectedCells)
                        Grid.Rows[c.RowIndex].Selected = true;
                }
                return Grid.SelectedRows;
            }
        }
  
        public TVarGrid()
        {
            InitializeComponent();
        }

        public void Clear()
        {
             DoubleGrid.Rows.Clear();
             StringGrid.Rows.Clear();
             BoolGrid.Rows.Clear();
        }

        public void UpdateGrids()
        {
            // Detaching the validation handlers keeps them from writing into tagged variables and
            // marking the editor changed while rows are removed and re-added.
            DoubleGrid.CellValidating -= new DataGridViewCellValidatingEventHandler(DoubleGrid_CellValidating);
            StringGrid.CellValidating -= new DataGridViewCellValidatingEventHandler(StringGrid_CellValidating);
            BoolGrid.CellValidating -= new DataGridViewCellValidatingEventHandler(BoolGrid_CellValidating);

            // Only DoubleGrid's sort is kept; an unsorted grid yields a null column, so its
            // Descending mapping is never used.
            DataGridViewColumn sc = DoubleGrid.SortedColumn;
            System.ComponentModel.ListSortDirection sd = 
                DoubleGrid.SortOrder == SortOrder.Ascending? System.ComponentModel.ListSortDirection.Ascending: System.ComponentModel.ListSortDirection.Descending;

            DoubleGrid.Rows.Clear();
            StringGrid.Rows.Clear();
            BoolGrid.Rows.Clear();
            // Variables of other types get no row; each row holds ESA_ID, the first Description
            // entry, Name, and ">>>" as the button text.
            foreach (TVariable v in ((TCalcInstance)this.CalcEditor.MasterCLC).ParentCalc.Variables.Values)
            {
                if (v is TDouble)
                {
                    TDouble t = v as TDouble;
                    int counter = DoubleGrid.Rows.Add(new object[] { t.ESA_ID, t.Description[0], t.Name, ">>>" });
                    DoubleGrid.Rows[counter].Tag = t;
                }
                else if (v is TString)
                {
                    TString t = v as TString;
                    int counter = StringGrid.Rows.Add(new object[] { t.ESA_ID, t.Description[0], t.Name, ">>>" });
                    StringGrid.Rows[counter].Tag = t;
                }
                else if (v is TBoolean)
                {
                    TBoolean t = v as TBoolean;
                    int counter = BoolGrid.Rows.Add(new object[] { t.ESA_ID, t.Description[0], t.Name, ">>>" });
                    BoolGrid.Rows[counter].Tag = t;
                }
            }

            if (sc != null)
                DoubleGrid.Sort(sc, sd);

            DoubleGrid.CellValidating += new DataGridViewCellValidatingEventHandler(DoubleGrid_CellValidating);
            StringGrid.CellValidating += new DataGridViewCellValidatingEventHandler(StringGrid_CellValidating);
            BoolGrid.CellValidating += new DataGridViewCellValidatingEventHandler(BoolGrid_CellValidating);
        }

        private void Grid_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Grid.CurrentCell != null)
            {
                if (!Grid.CurrentCell.IsInEditMode)
                {
                    if (e.RowIndex >= 0)
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            if (LastClick != Point.Empty)
                            {
                                if (Equations4.CF.Dist(e.Location, LastClick) > 5)
                                {
                                    List<TVariable> l = new List<TVariable>();
                                    // Rows are reselected because the press may have cleared them;
                                    // Insert(0) puts the variables in reverse of LastSelection
                                    // order, e.g. rows A, B give the list B, A.
                                    foreach (DataGridViewRow r in LastSelection)
                                    {
                                        r.Selected = true;
                                        l.Insert(0, r.Tag as TVariable);
                                    }
                                    Grid.DoDragDrop(l, DragDropEffects.Copy);
                                    LastClick = Point.Empty;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // This local shadows the Grid property, so the sender grid is used rather than the one
            // on the selected tab.
            DataGridView Grid = sender as DataGridView;

            LastClick = e.Location;
            LastSelection.Clear();
            foreach (DataGridViewRow r in Grid.SelectedRows)
                LastSelection.Add(r);

            // Adds the rows of cell-only selections, skipping any row already listed so each row
            // appears once.
            foreach (DataGridViewCell c in Grid.SelectedCells)
            {
                if (!LastSelection.Contains(Grid.Rows[c.RowIndex]))
                    LastSelection.Add(Grid.Rows[c.RowIndex]);
            }
        }

        private void DoubleGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Column 0 sets ESA_ID and column 1 sets the first Description entry; other columns
            // change nothing. Any exception cancels validation, keeping the user in the cell, yet
            // NeedSave is still set and InputChanged still raised.
            TDouble t = DoubleGrid.Rows[e.RowIndex].Tag as TDouble;
            try
            {
                switch (e.ColumnIndex)
                {
                    case 0: t.ESA_ID = e.FormattedValue.ToString(); break;
                    case 1: t.Description[0] = e.FormattedValue.ToString(); break;
                }

            }
            catch
            {
                e.Cancel = true;
            }
            this.CalcEditor.NeedSave = true;
            OnInputChanged();
        }

        private void StringGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Works like DoubleGrid_CellValidating, for TString rows.
            TString t = StringGrid.Rows[e.RowIndex].Tag as TString;
            try
            {
                switch (e.ColumnIndex)
                {
                    case 0: t.ESA_ID = e.FormattedValue.ToString(); break;
                    case 1: t.Description[0] = e.FormattedValue.ToString(); break;
                }

            }
            catch
            {
                e.Cancel = true;
            }
            this.CalcEditor.NeedSave = true;
            OnInputChanged();
        }

        private void BoolGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Works like DoubleGrid_CellValidating, for TBoolean rows.
            TBoolean t = BoolGrid.Rows[e.RowIndex].Tag as TBoolean;
            try
            {
                switch (e.ColumnIndex)
                {
                    case 0: t.ESA_ID = e.FormattedValue.ToString(); break;
                    case 1: t.Description[0] = e.FormattedValue.ToString(); break;
                }

            }
            catch
            {
                e.Cancel = true;
            }
            this.CalcEditor.NeedSave = true;
            OnInputChanged();
        }

        void OnInputChanged()
        {
            if (InputChanged != null)
                InputChanged(this, new EventArgs());
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header, so header clicks raise nothing.
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
                if (SendVariables != null)
                    SendVariables(sender, null);
        }
    }
}
