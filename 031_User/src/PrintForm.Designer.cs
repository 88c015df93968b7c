namespace User
{
    partial class PrintForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.Grid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Preview = new System.Windows.Forms.PrintPreviewControl();
            this.PrintDoc = new System.Drawing.Printing.PrintDocument();
            this.ScrollBar = new System.Windows.Forms.VScrollBar();
            this.PrintDialog = new System.Windows.Forms.PrintDialog();
            this.BTN_Print = new System.Windows.Forms.Button();
            this.BTN_SetMargin = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.Grid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Preview);
            this.splitContainer1.Panel2.Controls.Add(this.ScrollBar);
            this.splitContainer1.Resize += new System.EventHandler(this.splitContainer1_Resize);
            // 
            // Grid
            // 
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3});
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.GridColor = System.Drawing.SystemColors.Control;
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Grid.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellValidated);
            this.Grid.SelectionChanged += new System.EventHandler(this.Grid_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.DataPropertyName = "Print";
            this.Column1.Frozen = true;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.DataPropertyName = "Caption";
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Preview
            // 
            resources.ApplyResources(this.Preview, "Preview");
            this.Preview.Document = this.PrintDoc;
            this.Preview.Name = "Preview";
            this.Preview.Zoom = 0.39298669891172916D;
            this.Preview.MouseEnter += new System.EventHandler(this.Preview_MouseEnter);
            // 
            // PrintDoc
            // 
            this.PrintDoc.DocumentName = "Document";
            this.PrintDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_BeginPrint);
            this.PrintDoc.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_EndPrint);
            this.PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_PrintPage);
            // 
            // ScrollBar
            // 
            resources.ApplyResources(this.ScrollBar, "ScrollBar");
            this.ScrollBar.LargeChange = 1;
            this.ScrollBar.Name = "ScrollBar";
            this.ScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBar_Scroll);
            // 
            // PrintDialog
            // 
            this.PrintDialog.AllowCurrentPage = true;
            this.PrintDialog.AllowSomePages = true;
            this.PrintDialog.Document = this.PrintDoc;
            this.PrintDialog.UseEXDialog = true;
            // 
            // BTN_Print
            // 
            resources.ApplyResources(this.BTN_Print, "BTN_Print");
            this.BTN_Print.Name = "BTN_Print";
            this.BTN_Print.UseVisualStyleBackColor = true;
            this.BTN_Print.Click += new System.EventHandler(this.BTN_Print_Click);
            // 
            // BTN_SetMargin
            // 
            resources.ApplyResources(this.BTN_SetMargin, "BTN_SetMargin");
            this.BTN_SetMargin.Name = "BTN_SetMargin";
            this.BTN_SetMargin.UseVisualStyleBackColor = true;
            this.BTN_SetMargin.Click += new System.EventHandler(this.BTN_SetMargin_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // PrintForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.BTN_Print);
            this.Controls.Add(this.BTN_SetMargin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PrintForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintForm_FormClosing);
            this.Load += new System.EventHandler(this.PrintForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Drawing.Printing.PrintDocument PrintDoc;
        private System.Windows.Forms.PrintDialog PrintDialog;
        private System.Windows.Forms.Button BTN_Print;
        private System.Windows.Forms.Button BTN_SetMargin;
        private System.Windows.Forms.PrintPreviewControl Preview;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView Grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.VScrollBar ScrollBar;
    }
}
