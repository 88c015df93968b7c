using CyvaLia.Properties;
namespace CyvaLia
{
    public partial class ReportDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportDlg));
            this.ExportBtn = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.ReportLogWebBox = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // ExportBtn
            // 
            resources.ApplyResources(this.ExportBtn, "ExportBtn");
            this.ExportBtn.Name = "ExportBtn";
            this.ExportBtn.UseVisualStyleBackColor = true;
            this.ExportBtn.Click += new System.EventHandler(this.ExportBtn_Click);
            // 
            // CloseBtn
            // 
            resources.ApplyResources(this.CloseBtn, "CloseBtn");
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // ReportLogWebBox
            // 
            this.ReportLogWebBox.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.ReportLogWebBox, "ReportLogWebBox");
            this.ReportLogWebBox.MinimumSize = new System.Drawing.Size(20, 20);
            this.ReportLogWebBox.Name = "ReportLogWebBox";
            // 
            // ReportDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ReportLogWebBox);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.ExportBtn);
            this.MaximizeBox = false;
            this.Name = "ReportDlg";
            this.SizeChanged += new System.EventHandler(this.ReportDlg_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button ExportBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.WebBrowser ReportLogWebBox;
    }
}
