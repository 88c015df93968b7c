/*
 * Shows a module message in a read-only scrolling box with the caption in the title. Because OK is
 * both the accept and the cancel button, Enter and Esc both close the window with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solver
{
    /// <summary>
    /// A message of the native module with its caption, shown until OK is pressed.
    /// </summary>
    public class LibFormShowMsg : Form
    {
        public LibFormShowMsg(string caption, string message)
        {
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = LibMyConvert.GetNewLine(message) });
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
            ClientSize = new Size(480, 240);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Text = LibGlob.GetNameSolverDlgExt(caption);
        }
    }
}
