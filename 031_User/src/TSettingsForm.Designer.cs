namespace User
{
    partial class TSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSettingsForm));
            this.Combo_AppLangCode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_Cancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CB_Zoom = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Combo_InitDialogValuesEC = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Combo_FormLangCode = new System.Windows.Forms.ComboBox();
            this.GB_Export = new System.Windows.Forms.GroupBox();
            this.CHB_ExportCaptions = new System.Windows.Forms.CheckBox();
            this.CHB_AutoDownloadUpdate = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.GB_Export.SuspendLayout();
            this.SuspendLayout();
            // 
            // Combo_AppLangCode
            // 
            resources.ApplyResources(this.Combo_AppLangCode, "Combo_Language");
            this.Combo_AppLangCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_AppLangCode.FormattingEnabled = true;
            this.Combo_AppLangCode.Items.AddRange(new object[] {
            resources.GetString("Combo_Language.Items"),
            resources.GetString("Combo_Language.Items1"),
            resources.GetString("Combo_Language.Items2"),
            resources.GetString("Combo_Language.Items3")});
            this.Combo_AppLangCode.Name = "Combo_Language";
            this.Combo_AppLangCode.Sorted = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CHB_AutoDownloadUpdate);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.Combo_AppLangCode);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // BTN_OK
            // 
            resources.ApplyResources(this.BTN_OK, "BTN_OK");
            this.BTN_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.UseVisualStyleBackColor = true;
            // 
            // BTN_Cancel
            // 
            resources.ApplyResources(this.BTN_Cancel, "BTN_Cancel");
            this.BTN_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.CB_Zoom);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.Combo_InitDialogValuesEC);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.Combo_FormLangCode);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // CB_Zoom
            // 
            resources.ApplyResources(this.CB_Zoom, "CB_Zoom");
            this.CB_Zoom.FormattingEnabled = true;
            this.CB_Zoom.Items.AddRange(new object[] {
            resources.GetString("CB_Zoom.Items"),
            resources.GetString("CB_Zoom.Items1"),
            resources.GetString("CB_Zoom.Items2"),
            resources.GetString("CB_Zoom.Items3"),
            resources.GetString("CB_Zoom.Items4"),
            resources.GetString("CB_Zoom.Items5"),
            resources.GetString("CB_Zoom.Items6")});
            this.CB_Zoom.Name = "CB_Zoom";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // Combo_InitDialogValuesEC
            // 
            resources.ApplyResources(this.Combo_InitDialogValuesEC, "Combo_InitDialogValuesEC");
            this.Combo_InitDialogValuesEC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_InitDialogValuesEC.FormattingEnabled = true;
            this.Combo_InitDialogValuesEC.Items.AddRange(new object[] {
            resources.GetString("Combo_InitDialogValuesEC.Items"),
            resources.GetString("Combo_InitDialogValuesEC.Items1"),
            resources.GetString("Combo_InitDialogValuesEC.Items2"),
            resources.GetString("Combo_InitDialogValuesEC.Items3")});
            this.Combo_InitDialogValuesEC.Name = "Combo_InitDialogValuesEC";
            this.Combo_InitDialogValuesEC.Sorted = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Combo_FormLangCode
            // 
            resources.ApplyResources(this.Combo_FormLangCode, "Combo_FormLanguage");
            this.Combo_FormLangCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_FormLangCode.FormattingEnabled = true;
            this.Combo_FormLangCode.Items.AddRange(new object[] {
            resources.GetString("Combo_FormLanguage.Items"),
            resources.GetString("Combo_FormLanguage.Items1"),
            resources.GetString("Combo_FormLanguage.Items2"),
            resources.GetString("Combo_FormLanguage.Items3")});
            this.Combo_FormLangCode.Name = "Combo_FormLanguage";
            this.Combo_FormLangCode.Sorted = true;
            // 
            // GB_Export
            // 
            this.GB_Export.Controls.Add(this.CHB_ExportCaptions);
            resources.ApplyResources(this.GB_Export, "GB_Export");
            this.GB_Export.Name = "GB_Export";
            this.GB_Export.TabStop = false;
            // 
            // CHB_ExportCaptions
            // 
            resources.ApplyResources(this.CHB_ExportCaptions, "CHB_ExportCaptions");
            this.CHB_ExportCaptions.Name = "CHB_ExportCaptions";
            this.CHB_ExportCaptions.UseVisualStyleBackColor = true;
            // 
            // CHB_AutoDownloadUpdate
            // 
            resources.ApplyResources(this.CHB_AutoDownloadUpdate, "CHB_AutoDownloadUpdate");
            this.CHB_AutoDownloadUpdate.Name = "CHB_AutoDownloadUpdate";
            this.CHB_AutoDownloadUpdate.UseVisualStyleBackColor = true;
            // 
            // TSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GB_Export);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TSettingsForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.GB_Export.ResumeLayout(false);
            this.GB_Export.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox Combo_AppLangCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_Cancel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Combo_FormLangCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox Combo_InitDialogValuesEC;
        private System.Windows.Forms.GroupBox GB_Export;
        private System.Windows.Forms.CheckBox CHB_ExportCaptions;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox CB_Zoom;
        private System.Windows.Forms.CheckBox CHB_AutoDownloadUpdate;
    }
}
