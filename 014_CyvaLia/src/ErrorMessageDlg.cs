/*
 * Shows a fixed-size message dialog: Close sets the result to OK and closes it, while About opens
 * an about box modal to this dialog and leaves it open.
 */
using System;
using System.Windows.Forms;

namespace CyvaLia
{
    public partial class ErrorMessageDlg : Form
    {
        public ErrorMessageDlg()
        {
            InitializeComponent();
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void AboutBtn_Click(object sender, EventArgs e)
        {
            AboutDlg _aboutDlg = new AboutDlg();
            _aboutDlg.ShowDialog(this);
        }
    }
}
