using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CyvaLia
{
    /// <summary>
    /// Title, version, company and copyright of the program, taken from its assembly attributes.
    /// </summary>
    public class AboutDlg : Form
    {
        public AboutDlg()
        {
            Assembly assembly = typeof(AboutDlg).Assembly;
            Label info = new Label();
            // Each attribute is cast and read without a null check, so the assembly must declare
            // all four or the constructor throws.
            info.Text = String.Format("{0}\nVersion {1}\n{2}\n{3}",
                ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title,
                ((AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute))).Version,
                ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute))).Company,
                ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright);
            info.Location = new Point(12, 12);
            info.Size = new Size(260, 70);

            Button okBtn = new Button();
            okBtn.Text = "OK";
            // Setting DialogResult makes a click close a modal dialog with that result, without
            // needing a Click handler.
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(197, 90);

            // Enter also presses OK.
            AcceptButton = okBtn;
            ClientSize = new Size(284, 125);
            Controls.AddRange(new Control[] { info, okBtn });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // Centers the dialog on its owner when it is shown with ShowDialog(owner).
            StartPosition = FormStartPosition.CenterParent;
            Text = "About CyvaLia";
        }
    }
}
