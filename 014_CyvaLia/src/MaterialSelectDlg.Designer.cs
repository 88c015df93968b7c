namespace CyvaLia
{
    partial class MaterialSelectDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialSelectDlg));
            this.MaterialFilterCombo = new System.Windows.Forms.ComboBox();
            this.MaterialList = new System.Windows.Forms.ListBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MaterialFilterCombo
            // 
            this.MaterialFilterCombo.FormattingEnabled = true;
            resources.ApplyResources(this.MaterialFilterCombo, "MaterialFilterCombo");
            this.MaterialFilterCombo.Name = "MaterialFilterCombo";
            this.MaterialFilterCombo.SelectedIndexChanged += new System.EventHandler(this.MaterialFilterCombo_SelectedIndexChanged);
            // 
            // MaterialList
            // 
            this.MaterialList.FormattingEnabled = true;
            resources.ApplyResources(this.MaterialList, "MaterialList");
            this.MaterialList.Name = "MaterialList";
            this.MaterialList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MaterialList_MouseDoubleClick);
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // MaterialSelectDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.MaterialList);
            this.Controls.Add(this.MaterialFilterCombo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaterialSelectDlg";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox MaterialFilterCombo;
        private System.Windows.Forms.ListBox MaterialList;
        private System.Windows.Forms.Button OkBtn;
    }
}
