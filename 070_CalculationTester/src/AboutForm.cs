/*
 * Builds the about dialog entirely in code: one label and an OK button in a fixed, centred dialog.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CalculationTester {
    /// <summary>The tester's about box: its name and version.</summary>
    public class AboutForm : Form {
        public AboutForm() {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            Label Info = new Label { Text = "Calculation tester " + version.Major + "." + version.Minor + "\r\nRegression tests of calculation forms.", Location = new Point(12, 12), Size = new Size(280, 48) };
            Button BTN_OK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(217, 68) };
            Controls.Add(Info);
            Controls.Add(BTN_OK);
            // With AcceptButton and DialogResult.OK, Enter or a click closes the form when it is
            // shown with ShowDialog.
            AcceptButton = BTN_OK;
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(304, 102);
        }
    }
}
