namespace CalcEditor
{
    partial class LayoutSelectForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutSelectForm));
            this.SplitCont = new System.Windows.Forms.SplitContainer();
            this.Template = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.Targets = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.BTN_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).BeginInit();
            this.SplitCont.Panel1.SuspendLayout();
            this.SplitCont.Panel2.SuspendLayout();
            this.SplitCont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Template)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Targets)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitCont
            // 
            resources.ApplyResources(this.SplitCont, "SplitCont");
            this.SplitCont.Name = "SplitCont";
            // 
            // SplitCont.Panel1
            // 
            resources.ApplyResources(this.SplitCont.Panel1, "SplitCont.Panel1");
            this.SplitCont.Panel1.Controls.Add(this.Template);
            this.SplitCont.Panel1.Controls.Add(this.label2);
            // 
            // SplitCont.Panel2
            // 
            resources.ApplyResources(this.SplitCont.Panel2, "SplitCont.Panel2");
            this.SplitCont.Panel2.Controls.Add(this.Targets);
            this.SplitCont.Panel2.Controls.Add(this.label1);
            // 
            // Template
            // 
            resources.ApplyResources(this.Template, "Template");
            this.Template.AllowUserToAddRows = false;
            this.Template.AllowUserToDeleteRows = false;
            this.Template.AllowUserToResizeColumns = false;
            this.Template.AllowUserToResizeRows = false;
            this.Template.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Template.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Template.ColumnHeadersVisible = false;
            this.Template.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2});
            this.Template.MultiSelect = false;
            this.Template.Name = "Template";
            this.Template.ReadOnly = true;
            this.Template.RowHeadersVisible = false;
            this.Template.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // Targets
            // 
            resources.ApplyResources(this.Targets, "Targets");
            this.Targets.AllowUserToAddRows = false;
            this.Targets.AllowUserToDeleteRows = false;
            this.Targets.AllowUserToResizeColumns = false;
            this.Targets.AllowUserToResizeRows = false;
            this.Targets.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Targets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Targets.ColumnHeadersVisible = false;
            this.Targets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.Targets.Name = "Targets";
            this.Targets.ReadOnly = true;
            this.Targets.RowHeadersVisible = false;
            this.Targets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // BTN_OK
            // 
            resources.ApplyResources(this.BTN_OK, "BTN_OK");
            this.BTN_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.UseVisualStyleBackColor = true;
            // 
            // LayoutSelectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.SplitCont);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "LayoutSelectForm";
            this.SplitCont.Panel1.ResumeLayout(false);
            this.SplitCont.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).EndInit();
            this.SplitCont.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Template)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Targets)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer SplitCont;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.DataGridView Targets;
        private System.Windows.Forms.DataGridView Template;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}
