/*
 * Shows a crash-report dialog that lists the solver's platform, its command-line arguments and the
 * entries from a ForDiagnosticLogFile, so the user can save them to a text file or hand them to
 * the mail client. The constructor stores these inputs and creates the log reader. Load replaces
 * the captions with localized strings, and Shown fills the list box. Saving asks for a path
 * through GetSaveFile and then writes the same entries GetListBody returns. Sending builds a
 * mailto URI from GetStringBody and opens it through the shell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Solver
{
    //==========================================================
    /// <summary>
    /// Class <c>LibFormException</c> represents the debug log form for the user
    /// </summary>
    //----------------------------------------------------------
    public class LibFormException : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonSEND;
        private System.Windows.Forms.Panel panel1;
        private Label labelPASSED_PARAMETERS;
        private PictureBox pictureBox1;
        private TextBox textBoxCRASH_TEXT;
        private Button buttonCANCEL;
        private Button buttonSAVE;
        private ListBox listBoxPredavaneParametry;

        // promenne, ktere se budou pouzivat v celem behu gloval
        string[] args {get; set;}
        string platform { get; set; }
        string work_dir { get; set; }
        eLang lang { get; set; }
        ForDiagnosticLogFile diagnostic_file { get; set; }

        //---------------------------------------------------
        // Constructor
        public LibFormException(string[] p_args, string p_platform, string p_work_dir, eLang p_lang)
        {
            InitializeComponent();

            // Set after InitializeComponent so it replaces the designer caption.
            Text = LibGlob.GetNameSolverDlg();

            args = p_args;
            platform = p_platform;
            work_dir = p_work_dir;
            lang = p_lang;
            
            // One log reader serves both the list view and the mail body, so they report the same
            // diagnostic data.
            diagnostic_file = new ForDiagnosticLogFile(work_dir, lang);
        }

        //---------------------------------------------------
        private void LibFormException_Load(object sender, EventArgs e)
        {
            // Load runs before the first display, so the localized strings replace the designer's
            // hard-coded captions before the user sees them.
            buttonSEND.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_SEND);
            buttonSAVE.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_SAVE);
            buttonCANCEL.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_CANCEL);

            labelPASSED_PARAMETERS.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_PASSED_PARAMETERS);
            textBoxCRASH_TEXT.Text = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_CRASH_TEXT);
        }

        //---------------------------------------------------
        private void LibFormException_Shown(object sender, EventArgs e)
        {
            // Turning TopMost on and then off brings the dialog to the front once without keeping
            // it above other windows afterwards.
            TopMost = true;
            TopMost = false;

            // Clearing first removes the designer's placeholder items A to E before the real
            // entries are added.
            listBoxPredavaneParametry.Items.Clear();

            foreach (string text in GetListBody())
            {
                listBoxPredavaneParametry.Items.Add(text);
            }
        }

        //---------------------------------------------------
        private List<string> GetListBody()
        {
            // Entries come in a fixed order: platform upper-cased, then each argument, then the
            // diagnostic lines; for example, platform "x64" with args {"-a", "b"} gives "X64",
            // "-a", "b", followed by the log entries.
            List<string> lst = new List<string>();

            lst.Add(platform.ToUpper());

            foreach (string arg in args)
            {
                lst.Add(arg);
            }

            foreach (string arg in diagnostic_file.GetListBody())
            {
                lst.Add(arg);
            }
         
            return lst;
        }

        //---------------------------------------------------
        private string GetStringBody()
        {
            // Builds a single-line text: the localized prefix, the platform and each argument in
            // single quotes, a period, then the diagnostic text and a final period. For example,
            // "x64" with {"in.dat"} gives prefix + "  'X64' 'in.dat'." + diagnostics + ".".
            string s = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_PASSED_PARAMETERS_EMAIL);

            s += "  '" + platform.ToUpper() + "'";

            foreach (string arg in args)
            {
                s += " '" + arg + "'";
            }
            s += ".";

            s += diagnostic_file.GetStringBody();
            s += ".";

            return s;
        }


        //---------------------------------------------------
        private string GetFileName()
        {
            string sSubject = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_EMAIL_SUBJECT);
            string sBody = GetStringBody();
            string sEmailTo = "support@vendor.example";

            // The subject and body are appended into the query part of the URI as they are.
            return "mailto:" + sEmailTo + "?subject=" + sSubject + "&body=" + sBody;
        }

        //---------------------------------------------------
        // Funkce pro posilani mailu
        private void button_mail_to_Click(object sender, EventArgs e)
        {
            try
            {
                // The user is told what will happen before the mail client opens; any exception
                // from building or starting the URI is reported in a message box.
                LibGlob.MessageBoxShowInformation(LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_CRASH_TEXT_INFO));

                string sFileName = GetFileName();

                Process process1 = new Process();

                process1.StartInfo.FileName = sFileName;
                // Shell execution lets the system pass the mailto URI to the registered mail
                // handler instead of treating it as a program path.
                process1.StartInfo.UseShellExecute = true;
                process1.StartInfo.RedirectStandardOutput = false;
                process1.Start();
            }
            catch (Exception exc)
            {
                LibGlob.MessageBoxShowException(exc);
            }
        }

        //---------------------------------------------------
        private void buttonUlozit_Click(object sender, EventArgs e)
        {
            string save_file = String.Empty;

            // Nothing is written when the user cancels the dialog or GetSaveFile reports an error.
            if (GetSaveFile(ref save_file))
            {
                try
                {
                    // The file receives the localized header line and then the same entries as the
                    // list box, one per line.
                    StreamWriter sw = new StreamWriter(save_file);

                    List<string> list = GetListBody();

                    sw.WriteLine(LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_PASSED_PARAMETERS_EMAIL));



                    foreach (string item in list)
                    {
                        sw.WriteLine(item);
                    }

                    sw.Close();
                }
                catch (Exception exc)
                {
                    LibGlob.MessageBoxShowException(exc);
                }
            }
        }



        //---------------------------------------------------
        // Funkce pro zjisteni jmena souboru pro funkci Ulozit
        bool GetSaveFile(ref string save_file)
        {

            // Returns true only when the user confirms with OK, and save_file then holds the
            // chosen path. On cancel or on any exception, which is shown to the user, it returns
            // false and leaves save_file unchanged.
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();

                dlg.Filter = "TXT files (*.TXT)|*.TXT|All files (*.*)|*.*";
                // Index 1 preselects the TXT filter; the suggested file is SOLVER.TXT in the root
                // of drive C.
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;

                dlg.FileName = "SOLVER.TXT";
                dlg.InitialDirectory = "c:\\";

                // Show the Dialog.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        save_file = (dlg.FileName);

                        return true;
                    }
                    catch (Exception exc)
                    {
                        LibGlob.MessageBoxShowException("Error: Could not read file from disk. Original error: ", exc);
                    }
                }
            }
            catch (Exception exc)
            {
                LibGlob.MessageBoxShowException(exc);
            }

            return false;
        }

        //---------------------------------------------------
        private void buttonStorno_Click(object sender, EventArgs e)
        {
            // Closing the form leads to Dispose, which releases the designer components.
            this.Close();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibFormException));
            this.buttonSEND = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBoxPredavaneParametry = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxCRASH_TEXT = new System.Windows.Forms.TextBox();
            this.labelPASSED_PARAMETERS = new System.Windows.Forms.Label();
            this.buttonCANCEL = new System.Windows.Forms.Button();
            this.buttonSAVE = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSEND
            // 
            this.buttonSEND.Location = new System.Drawing.Point(229, 266);
            this.buttonSEND.Name = "buttonSEND";
            this.buttonSEND.Size = new System.Drawing.Size(75, 23);
            this.buttonSEND.TabIndex = 0;
            this.buttonSEND.Text = "Odeslat";
            this.buttonSEND.UseVisualStyleBackColor = true;
            this.buttonSEND.Visible = false;
            this.buttonSEND.Click += new System.EventHandler(this.button_mail_to_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.listBoxPredavaneParametry);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.textBoxCRASH_TEXT);
            this.panel1.Controls.Add(this.labelPASSED_PARAMETERS);
            this.panel1.Controls.Add(this.buttonCANCEL);
            this.panel1.Controls.Add(this.buttonSAVE);
            this.panel1.Controls.Add(this.buttonSEND);
            this.panel1.Location = new System.Drawing.Point(90, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(507, 304);
            this.panel1.TabIndex = 1;
            // 
            // listBoxPredavaneParametry
            // 
            this.listBoxPredavaneParametry.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxPredavaneParametry.FormattingEnabled = true;
            this.listBoxPredavaneParametry.HorizontalScrollbar = true;
            this.listBoxPredavaneParametry.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.listBoxPredavaneParametry.Location = new System.Drawing.Point(148, 189);
            this.listBoxPredavaneParametry.Name = "listBoxPredavaneParametry";
            this.listBoxPredavaneParametry.Size = new System.Drawing.Size(339, 67);
            this.listBoxPredavaneParametry.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Solver.Properties.Resources.FEM_logo1;
            this.pictureBox1.Location = new System.Drawing.Point(5, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(117, 45);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // textBoxCRASH_TEXT
            // 
            this.textBoxCRASH_TEXT.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxCRASH_TEXT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCRASH_TEXT.Enabled = false;
            this.textBoxCRASH_TEXT.Location = new System.Drawing.Point(148, 15);
            this.textBoxCRASH_TEXT.Multiline = true;
            this.textBoxCRASH_TEXT.Name = "textBoxCRASH_TEXT";
            this.textBoxCRASH_TEXT.Size = new System.Drawing.Size(339, 155);
            this.textBoxCRASH_TEXT.TabIndex = 3;
            this.textBoxCRASH_TEXT.Text = resources.GetString("textBoxCRASH_TEXT.Text");
            // 
            // labelPASSED_PARAMETERS
            // 
            this.labelPASSED_PARAMETERS.AutoSize = true;
            this.labelPASSED_PARAMETERS.Location = new System.Drawing.Point(145, 173);
            this.labelPASSED_PARAMETERS.Name = "labelPASSED_PARAMETERS";
            this.labelPASSED_PARAMETERS.Size = new System.Drawing.Size(152, 13);
            this.labelPASSED_PARAMETERS.TabIndex = 1;
            this.labelPASSED_PARAMETERS.Text = "Seznam předaných parametrů:";
            // 
            // buttonCANCEL
            // 
            this.buttonCANCEL.Location = new System.Drawing.Point(412, 266);
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.Size = new System.Drawing.Size(75, 23);
            this.buttonCANCEL.TabIndex = 0;
            this.buttonCANCEL.Text = "Storno";
            this.buttonCANCEL.UseVisualStyleBackColor = true;
            this.buttonCANCEL.Click += new System.EventHandler(this.buttonStorno_Click);
            // 
            // buttonSAVE
            // 
            this.buttonSAVE.Location = new System.Drawing.Point(148, 266);
            this.buttonSAVE.Name = "buttonSAVE";
            this.buttonSAVE.Size = new System.Drawing.Size(75, 23);
            this.buttonSAVE.TabIndex = 0;
            this.buttonSAVE.Text = "Uložit...";
            this.buttonSAVE.UseVisualStyleBackColor = true;
            this.buttonSAVE.Click += new System.EventHandler(this.buttonUlozit_Click);
            // 
            // LibFormException
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Solver.Properties.Resources.FEM_banner;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(687, 423);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LibFormException";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LibFormException";
            this.Load += new System.EventHandler(this.LibFormException_Load);
            this.Shown += new System.EventHandler(this.LibFormException_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
