/*
 * Edits the layouts of a TCalculation in a grid: Active flags, names and order. MyShow keeps the
 * calculation and fills the grid, the move buttons swap neighbours through SwitchLayout, and OK
 * writes the grid back with ReadGrid.
 */
using Equations4;
using System;
using System.Windows.Forms;

namespace CalcEditor
{
    public partial class LayoutsForm : Form
    {
        private TCalculation Calculation;

        public LayoutsForm()
        {
            InitializeComponent();
        }

        public void MyShow(TCalculation _Calculation)
        {
            Calculation = _Calculation;
            FillGrid();

            if (this.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                ReadGrid();
        }

        private void BTN_MoveUp_Click(object sender, EventArgs e)
        {
            if (Grid.SelectedCells.Count > 0)
            {
                int Row = Grid.SelectedCells[0].RowIndex;
                SwitchLayout(Row, Row - 1);
                // The current cell follows the moved layout, which also refreshes the move
                // buttons.
                Grid.CurrentCell = Grid[1, Row - 1];
            }
        }

        private void BTN_MoveDown_Click(object sender, EventArgs e)
        {
            if (Grid.SelectedCells.Count > 0)
            {
                int Row = Grid.SelectedCells[0].RowIndex;
                SwitchLayout(Row, Row + 1);
                Grid.CurrentCell = Grid[1, Row + 1];
            }
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (Grid.SelectedCells.Count > 0)
            {
                int Row = Grid.SelectedCells[0].RowIndex;
                // Keeps Row - 1 and Row + 1 inside the grid for the move handlers; with six rows,
                // row 5 cannot move down.
                BTN_MoveDown.Enabled = Row >= 0 && Row < Grid.Rows.Count - 1;
                BTN_MoveUp.Enabled = Row > 0;
            }
        }

        private void FillGrid()
        {
            Grid.Rows.Clear();
            for (int i = 0; i < Calculation.Layouts.Count; i++)
                Grid.Rows.Add((Calculation.Layouts[i].Active), Calculation.Layouts[i].Name[0]);
        }

        private void ReadGrid()
        {
            bool AnyActive = false;
            // Reads exactly six rows, so grid and Layouts must each hold at least six entries.
            for (int i = 0; i < 6; i++)
            {
                Calculation.Layouts[i].Active = Convert.ToBoolean(Grid[0, i].Value);
                Calculation.Layouts[i].Name[0] = Convert.ToString(Grid[1, i].Value);
                AnyActive = AnyActive || Calculation.Layouts[i].Active;
            }
            // Keeps one layout active: if every box is cleared, the first is re-enabled.
            if (!AnyActive)
                Calculation.Layouts[0].Active = true;
        }

        private void SwitchLayout(int From, int To)
        {
            // Commits grid edits first, as FillGrid would overwrite them; the swap thus reaches
            // Calculation at once and cancelling does not undo it.
            ReadGrid();
            // Each component's per-layout settings move with their layout so they stay paired.
            foreach (VisualComponent VC in Calculation.VisualComponents.Values)
            {
                TVCSet Temp = VC.Settings[From];
                VC.Settings[From] = VC.Settings[To];
                VC.Settings[To] = Temp;
            }
            TLayout Temp2 = Calculation.Layouts[From];
            Calculation.Layouts[From] = Calculation.Layouts[To];
            Calculation.Layouts[To] = Temp2;
            FillGrid();
        }
    }
}
