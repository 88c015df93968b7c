/*
 * Shows graf_new's results as a read-only grid bound to manager_data.GetDataTable. Unlike the
 * graph window it does not create graf_new, so graf_new must already exist.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solver
{
    /// <summary>
    /// Table of the shown results of the nonlinear calculation (LibGlob.graf_new).
    /// </summary>
    public class LibFormShowDataTableNonlinear : Form
    {
        public LibFormShowDataTableNonlinear()
        {
            Controls.Add(new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                DataSource = LibGlob.graf_new.manager_data.GetDataTable()
            });
            ClientSize = new Size(720, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = LibGlob.GetNameSolverDlg();
        }
    }
}
