namespace CalcEditor
{
    partial class LayoutsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutsForm));
            this.BTN_OK = new System.Windows.Forms.Button();
            this.Grid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BTN_MoveUp = new System.Windows.Forms.Button();
            this.BTN_MoveDown = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // BTN_OK
            // 
            resources.ApplyResources(this.BTN_OK, "BTN_OK");
            this.BTN_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.UseVisualStyleBackColor = true;
            // 
            // Grid
            // 
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.Grid.MultiSelect = false;
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.Grid.SelectionChanged += new System.EventHandler(this.Grid_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 20F;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // BTN_MoveUp
            // 
            resources.ApplyResources(this.BTN_MoveUp, "BTN_MoveUp");
            this.BTN_MoveUp.Name = "BTN_MoveUp";
            this.BTN_MoveUp.UseVisualStyleBackColor = true;
            this.BTN_MoveUp.Click += new System.EventHandler(this.BTN_MoveUp_Click);
            // 
            // BTN_MoveDown
            // 
            resources.ApplyResources(this.BTN_MoveDown, "BTN_MoveDown");
            this.BTN_MoveDown.Name = "BTN_MoveDown";
            this.BTN_MoveDown.UseVisualStyleBackColor = true;
            this.BTN_MoveDown.Click += new System.EventHandler(this.BTN_MoveDown_Click);
            // 
            // LayoutsForm
            // 
            this.AcceptButton = this.BTN_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BTN_MoveDown);
            this.Controls.Add(this.BTN_MoveUp);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.BTN_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LayoutsForm";
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.DataGridView Grid;
        private System.Windows.Forms.Button BTN_MoveUp;
        private System.Windows.Forms.Button BTN_MoveDown;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}
