namespace CyvaLia
{
    partial class ExportDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDlg));
            this.ProjectNameEdit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ExportBtn = new System.Windows.Forms.Button();
            this.CssMappingDBGrp = new System.Windows.Forms.GroupBox();
            this.CssVersionValue = new System.Windows.Forms.Label();
            this.CssTypeValue = new System.Windows.Forms.Label();
            this.CssCountValue = new System.Windows.Forms.Label();
            this.CssNameValue = new System.Windows.Forms.Label();
            this.CssCountLbl = new System.Windows.Forms.Label();
            this.CssVersionLbl = new System.Windows.Forms.Label();
            this.CssTypeLbl = new System.Windows.Forms.Label();
            this.CssNameLbl = new System.Windows.Forms.Label();
            this.CssMapFileLbl = new System.Windows.Forms.Label();
            this.CssMapFileSelBtn = new System.Windows.Forms.Button();
            this.CssMapFileEdt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.EtabsVersionCmbBox = new System.Windows.Forms.ComboBox();
            this.EditCssMapFileBtn = new System.Windows.Forms.Button();
            this.CssMappingDBGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProjectNameEdit
            // 
            resources.ApplyResources(this.ProjectNameEdit, "ProjectNameEdit");
            this.ProjectNameEdit.Name = "ProjectNameEdit";
            this.ProjectNameEdit.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ExportBtn
            // 
            resources.ApplyResources(this.ExportBtn, "ExportBtn");
            this.ExportBtn.Name = "ExportBtn";
            this.ExportBtn.UseVisualStyleBackColor = true;
            this.ExportBtn.Click += new System.EventHandler(this.ExportBtn_Click);
            // 
            // CssMappingDBGrp
            // 
            this.CssMappingDBGrp.Controls.Add(this.EditCssMapFileBtn);
            this.CssMappingDBGrp.Controls.Add(this.CssVersionValue);
            this.CssMappingDBGrp.Controls.Add(this.CssTypeValue);
            this.CssMappingDBGrp.Controls.Add(this.CssCountValue);
            this.CssMappingDBGrp.Controls.Add(this.CssNameValue);
            this.CssMappingDBGrp.Controls.Add(this.CssCountLbl);
            this.CssMappingDBGrp.Controls.Add(this.CssVersionLbl);
            this.CssMappingDBGrp.Controls.Add(this.CssTypeLbl);
            this.CssMappingDBGrp.Controls.Add(this.CssNameLbl);
            this.CssMappingDBGrp.Controls.Add(this.CssMapFileLbl);
            this.CssMappingDBGrp.Controls.Add(this.CssMapFileSelBtn);
            this.CssMappingDBGrp.Controls.Add(this.CssMapFileEdt);
            resources.ApplyResources(this.CssMappingDBGrp, "CssMappingDBGrp");
            this.CssMappingDBGrp.Name = "CssMappingDBGrp";
            this.CssMappingDBGrp.TabStop = false;
            // 
            // CssVersionValue
            // 
            resources.ApplyResources(this.CssVersionValue, "CssVersionValue");
            this.CssVersionValue.Name = "CssVersionValue";
            // 
            // CssTypeValue
            // 
            resources.ApplyResources(this.CssTypeValue, "CssTypeValue");
            this.CssTypeValue.Name = "CssTypeValue";
            // 
            // CssCountValue
            // 
            resources.ApplyResources(this.CssCountValue, "CssCountValue");
            this.CssCountValue.Name = "CssCountValue";
            // 
            // CssNameValue
            // 
            resources.ApplyResources(this.CssNameValue, "CssNameValue");
            this.CssNameValue.Name = "CssNameValue";
            // 
            // CssCountLbl
            // 
            resources.ApplyResources(this.CssCountLbl, "CssCountLbl");
            this.CssCountLbl.Name = "CssCountLbl";
            // 
            // CssVersionLbl
            // 
            resources.ApplyResources(this.CssVersionLbl, "CssVersionLbl");
            this.CssVersionLbl.Name = "CssVersionLbl";
            // 
            // CssTypeLbl
            // 
            resources.ApplyResources(this.CssTypeLbl, "CssTypeLbl");
            this.CssTypeLbl.Name = "CssTypeLbl";
            // 
            // CssNameLbl
            // 
            resources.ApplyResources(this.CssNameLbl, "CssNameLbl");
            this.CssNameLbl.Name = "CssNameLbl";
            // 
            // CssMapFileLbl
            // 
            resources.ApplyResources(this.CssMapFileLbl, "CssMapFileLbl");
            this.CssMapFileLbl.Name = "CssMapFileLbl";
            // 
            // CssMapFileSelBtn
            // 
            resources.ApplyResources(this.CssMapFileSelBtn, "CssMapFileSelBtn");
            this.CssMapFileSelBtn.Name = "CssMapFileSelBtn";
            this.CssMapFileSelBtn.Click += new System.EventHandler(this.CssMapFileSelBtn_Click);
            // 
            // CssMapFileEdt
            // 
            resources.ApplyResources(this.CssMapFileEdt, "CssMapFileEdt");
            this.CssMapFileEdt.Name = "CssMapFileEdt";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // EtabsVersionCmbBox
            // 
            this.EtabsVersionCmbBox.FormattingEnabled = true;
            this.EtabsVersionCmbBox.Items.AddRange(new object[] {
            resources.GetString("EtabsVersionCmbBox.Items")});
            resources.ApplyResources(this.EtabsVersionCmbBox, "EtabsVersionCmbBox");
            this.EtabsVersionCmbBox.Name = "EtabsVersionCmbBox";
            // 
            // EditCssMapFileBtn
            // 
            resources.ApplyResources(this.EditCssMapFileBtn, "EditCssMapFileBtn");
            this.EditCssMapFileBtn.Name = "EditCssMapFileBtn";
            this.EditCssMapFileBtn.UseVisualStyleBackColor = true;
            this.EditCssMapFileBtn.Click += new System.EventHandler(this.EditCssMapFileBtn_Click);
            // 
            // ExportDlg
            // 
            this.AcceptButton = this.ExportBtn;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.CancelBtn;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.EtabsVersionCmbBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ProjectNameEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ExportBtn);
            this.Controls.Add(this.CssMappingDBGrp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.CssMappingDBGrp.ResumeLayout(false);
            this.CssMappingDBGrp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox ProjectNameEdit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button ExportBtn;
        private System.Windows.Forms.GroupBox CssMappingDBGrp;
        private System.Windows.Forms.Label CssVersionValue;
        private System.Windows.Forms.Label CssTypeValue;
        private System.Windows.Forms.Label CssCountValue;
        private System.Windows.Forms.Label CssNameValue;
        private System.Windows.Forms.Label CssCountLbl;
        private System.Windows.Forms.Label CssVersionLbl;
        private System.Windows.Forms.Label CssTypeLbl;
        private System.Windows.Forms.Label CssNameLbl;
        private System.Windows.Forms.Label CssMapFileLbl;
        private System.Windows.Forms.Button CssMapFileSelBtn;
        private System.Windows.Forms.TextBox CssMapFileEdt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox EtabsVersionCmbBox;
        private System.Windows.Forms.Button EditCssMapFileBtn;
    }
}
