/*
 * Builds a window that draws the nonlinear graph held in LibGlob.graf_new, with a row of read-only
 * value boxes above it and a grid of the graph's points below it. The constructor makes the graph
 * object if there is none, creates one grid column per eGridViewColumn value, and then lets the
 * graph fill the rows and colour them. A tick in the Show column is committed at once, recoloured
 * and flagged, and the picture box is repainted. The next paint hands that flag to
 * ReDrawGrafButton together with this form and then clears it. The public SET methods fill the
 * value boxes and colour the parameter boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solver
{
    /// <summary>
    /// Graph of the nonlinear calculation (LibGlob.graf_new) over the table of its results; the Show
    /// column of the table chooses the curves. The boxes above the graph give the shown parameters,
    /// the axis values and units.
    /// </summary>
    public class LibFormNonlinearGraph : Form, ILibFormGraph
    {
        protected readonly PictureBox pictureBoxGraf = new PictureBox { Dock = DockStyle.Fill, BackColor = Color.White };
        protected readonly DataGridView dataGridView1 = new DataGridView { Dock = DockStyle.Bottom, Height = 180, AllowUserToAddRows = false, RowHeadersVisible = false };
        protected readonly FlowLayoutPanel panelValues = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28 };
        private readonly TextBox[] textBoxPar = new TextBox[(int)eVector_u_fi.count];
        private readonly TextBox textBoxPAR, textBoxDeleniMax, textBoxDeleniStred, textBoxU, textBoxFI, textBoxU_NAME, textBoxFI_NAME;
        private bool cell_show_value_changed;

        public LibFormNonlinearGraph()
        {
            // Created on demand because every later step, such as ToDataGridView and manager_data,
            // dereferences graf_new.
            if (LibGlob.graf_new == null)
                LibGlob.graf_new = new LibGraf();
            // The order of these calls is the left-to-right order in the flow panel: the
            // parameter, the two division boxes, the U name and value, the FI name and value, and
            // then one box per parameter.
            textBoxPAR = AddTextBox(160);
            textBoxDeleniStred = AddTextBox(40);
            textBoxDeleniMax = AddTextBox(40);
            textBoxU_NAME = AddTextBox(50);
            textBoxU = AddTextBox(60);
            textBoxFI_NAME = AddTextBox(50);
            textBoxFI = AddTextBox(60);
            // One small box per eVector_u_fi member below count, captioned with that member's
            // name.
            for (int i = 0; i < textBoxPar.Length; i++)
            {
                textBoxPar[i] = AddTextBox(30);
                textBoxPar[i].Text = ((eVector_u_fi)i).ToString();
            }
            // Columns are added in enum order from column_id up to, but not including,
            // column_count, so grid positions follow that order.
            for (eGridViewColumn column = eGridViewColumn.column_id; column < eGridViewColumn.column_count; column++)
            {
                DataGridViewColumn grid_column = column == eGridViewColumn.column_show || column == eGridViewColumn.column_is_full_load
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                grid_column.Name = column.ToString();
                // Only the Show column can be edited; the full-load column is a checkbox for
                // display only.
                grid_column.ReadOnly = column != eGridViewColumn.column_show;
                dataGridView1.Columns.Add(grid_column);
            }
            // Runs only after every column exists, so the rows are written into the finished
            // layout.
            LibGlob.graf_new.ToDataGridView(dataGridView1);
            LibGlob.graf_new.manager_data.SetForeColor(dataGridView1, eColorBackFore.back);
            dataGridView1.CurrentCellDirtyStateChanged += dataGridView1_CurrentCellDirtyStateChanged;
            pictureBoxGraf.Paint += pictureBoxGraf_Paint;
            // The Fill picture box is added first, so it is docked last and takes only the space
            // that the top panel and the bottom grid leave.
            Controls.Add(pictureBoxGraf);
            Controls.Add(panelValues);
            Controls.Add(dataGridView1);
            ClientSize = new Size(760, 520);
            StartPosition = FormStartPosition.CenterParent;
            Text = LibGlob.GetNameSolverDlg();
        }

        private TextBox AddTextBox(int width)
        {
            TextBox text_box = new TextBox { ReadOnly = true, Width = width };
            panelValues.Controls.Add(text_box);
            return text_box;
        }

        /// <summary>
        /// A click in the Show column changes the curves at once.
        /// </summary>
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The event also fires when the cell turns clean again after CommitEdit; this return
            // keeps that second call from redrawing twice.
            if (!dataGridView1.IsCurrentCellDirty)
                return;
            dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            LibGlob.graf_new.manager_data.SetForeColor(dataGridView1, eColorBackFore.back);
            cell_show_value_changed = true;
            pictureBoxGraf.Invalidate();
        }

        private void pictureBoxGraf_Paint(object sender, PaintEventArgs e)
        {
            // The flag reaches the redraw only once per Show change; later repaints pass false.
            LibGlob.graf_new.ReDrawGrafButton(this, pictureBoxGraf.ClientRectangle, e.Graphics, cell_show_value_changed, false);
            cell_show_value_changed = false;
        }

        public void SETtextBoxPAR(string text) { textBoxPAR.Text = text; }
        public void SETtextBoxDeleniMax(string text) { textBoxDeleniMax.Text = text; }
        public void SETtextBoxDeleniStred(string text) { textBoxDeleniStred.Text = text; }
        public void SETtextBoxU(string text) { textBoxU.Text = text; }
        public void SETtextBoxFI(string text) { textBoxFI.Text = text; }
        public void SETtextBoxU_NAME(string text) { textBoxU_NAME.Text = text; }
        public void SETtextBoxFI_NAME(string text) { textBoxFI_NAME.Text = text; }

        public void SETtextBoxBackColor(ParColor[] list_par_color)
        {
            // Indexes textBoxPar up to 7, so eVector_u_fi.count must be at least 8 or this line
            // throws.
            LibGlob.SETtextBoxBackColor(list_par_color, textBoxPar[0], textBoxPar[1], textBoxPar[2], textBoxPar[3], textBoxPar[4], textBoxPar[5], textBoxPar[6], textBoxPar[7],
                textBoxU, textBoxFI, textBoxU_NAME, textBoxFI_NAME);
        }
    }
}
