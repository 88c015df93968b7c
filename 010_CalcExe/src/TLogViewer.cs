/*
 * Shows a sequence of strings in a read-only text box under a caption. The sequence is enumerated
 * again on each Refresh, so a list that keeps growing shows its new entries; Save writes the shown
 * lines to a chosen file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CalcExe
{
    public partial class TLogViewer : Form
    {
        private IEnumerable<string> _DataSource;
        private IEnumerable<string> DataSource
        {
            set { _DataSource = value; BTN_Refresh_Click(null, null); }
            get { return _DataSource; }
        }

        public TLogViewer(IEnumerable<string> _DataSource, string Caption)
        {
            InitializeComponent();
            L_Caption.Text = Caption;
            // Assigning through the property stores the source and fills the text box at once,
            // scrolled to the end.
            DataSource = _DataSource;

        }

        private void BTN_Refresh_Click(object sender, EventArgs e)
        {
            TB.Text = string.Join("\r\n", _DataSource);
            TB.SelectionStart = TB.Text.Length;
            TB.ScrollToCaret();
        }
        private void BTN_Save_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveDialog.ShowDialog() == DialogResult.OK) System.IO.File.WriteAllLines(SaveDialog.FileName, TB.Lines);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
    }
}
