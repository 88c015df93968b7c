using System;
using System.Reflection;
using System.Windows.Forms;

namespace DraroNia
{
    /// <summary>
    /// About box of the Tekla link: the program's title, version, company and copyright, and the Tekla
    /// version that the link supports.
    /// </summary>
    public class AboutDlg : System.Windows.Forms.Form
    {
        private Label InfoLabel;
        private Button OkBtn;

        public AboutDlg()
        {
            InitializeComponent();

            // The attributes come from Program's assembly, not from the calling or entry assembly.
            // All four must be present there, since their properties are read below without a null
            // check.
            Assembly dll = typeof(Program).Assembly;
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(dll, typeof(AssemblyTitleAttribute));
            AssemblyFileVersionAttribute version = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(dll, typeof(AssemblyFileVersionAttribute));
            AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(dll, typeof(AssemblyCompanyAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(dll, typeof(AssemblyCopyrightAttribute));

            this.Text = "About " + title.Title;
            // Program.manager must already be set when the dialog is built. The \r\n pairs break
            // the label into lines, and the blank line sets the Tekla part apart.
            InfoLabel.Text = title.Title + "  v." + version.Version + "\r\n" + company.Company + "\r\n" + copyright.Copyright +
                "\r\n\r\nTekla Structures: " + Program.manager.teklaSupportedVersion;
        }

        /// <summary>
        /// When the form is shown modally, OkBtn's DialogResult closes it with OK, and AcceptButton
        /// lets Enter press that button.
        /// </summary>
        private void InitializeComponent()
        {
            this.InfoLabel = new Label();
            this.OkBtn = new Button();
            this.SuspendLayout();

            this.InfoLabel.Location = new System.Drawing.Point(12, 12);
            this.InfoLabel.Size = new System.Drawing.Size(300, 80);
            this.InfoLabel.Name = "InfoLabel";

            this.OkBtn.Location = new System.Drawing.Point(237, 100);
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Text = "OK";
            this.OkBtn.DialogResult = DialogResult.OK;

            this.AcceptButton = this.OkBtn;
            this.ClientSize = new System.Drawing.Size(324, 135);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.OkBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AboutDlg";
            this.ResumeLayout(false);
        }
    }
}
