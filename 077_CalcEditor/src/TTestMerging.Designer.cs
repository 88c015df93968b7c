namespace CalcEditor
{
    partial class TTestMerging
    {
        /// <summary>
        /// Вимагається змінна конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Звільнити усі використовувані ресурси.
        /// </summary>
        /// <param name="disposing">истина, если управляемый ресурс должен быть удален; иначе ложь.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.DataGridView Grid;
        private System.Windows.Forms.DataGridViewImageColumn Col_TestType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Active;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Col_DetectCollisions;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Author;
        private System.Windows.Forms.ToolStrip IconMenu;
        private System.Windows.Forms.ToolStripButton IM_Load;
        private System.Windows.Forms.ToolStripButton IM_Finish;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.ToolStripButton IM_Cancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.OpenFileDialog OpenDialog;

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTestMerging));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Grid = new System.Windows.Forms.DataGridView();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_Load = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Finish = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Cancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.Col_TestType = new System.Windows.Forms.DataGridViewImageColumn();
            this.Col_Active = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Col_DetectCollisions = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Col_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Author = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_TestType,
            this.Col_Active,
            this.Col_DetectCollisions,
            this.Col_Description,
            this.Col_Date,
            this.Col_Author});
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.RowTemplate.Height = 25;
            this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Load,
            this.toolStripSeparator2,
            this.IM_Finish,
            this.toolStripSeparator3,
            this.IM_Cancel,
            this.toolStripSeparator1});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_Load
            // 
            this.IM_Load.Image = global::CalcEditor.Properties.Resources.AddTable;
            resources.ApplyResources(this.IM_Load, "IM_Load");
            this.IM_Load.Name = "IM_Load";
            this.IM_Load.Click += new System.EventHandler(this.IM_Load_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // IM_Finish
            // 
            this.IM_Finish.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.IM_Finish.Image = global::CalcEditor.Properties.Resources.OK;
            this.IM_Finish.Name = "IM_Finish";
            resources.ApplyResources(this.IM_Finish, "IM_Finish");
            this.IM_Finish.Click += new System.EventHandler(this.IM_Finish_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // IM_Cancel
            // 
            this.IM_Cancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.IM_Cancel.Image = global::CalcEditor.Properties.Resources.UnselectCells;
            resources.ApplyResources(this.IM_Cancel, "IM_Cancel");
            this.IM_Cancel.Name = "IM_Cancel";
            this.IM_Cancel.Click += new System.EventHandler(this.IM_Cancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 50F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 200F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // OpenDialog
            // 
            resources.ApplyResources(this.OpenDialog, "OpenDialog");
            this.OpenDialog.Multiselect = true;
            // 
            // Col_TestType
            // 
            this.Col_TestType.DataPropertyName = "TestTypeImage";
            this.Col_TestType.FillWeight = 50F;
            resources.ApplyResources(this.Col_TestType, "Col_TestType");
            this.Col_TestType.Name = "Col_TestType";
            this.Col_TestType.ReadOnly = true;
            // 
            // Col_Active
            // 
            this.Col_Active.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_Active.DataPropertyName = "Active";
            this.Col_Active.FillWeight = 50F;
            resources.ApplyResources(this.Col_Active, "Col_Active");
            this.Col_Active.Name = "Col_Active";
            this.Col_Active.ReadOnly = true;
            // 
            // Col_DetectCollisions
            // 
            this.Col_DetectCollisions.DataPropertyName = "DetectCollisions";
            this.Col_DetectCollisions.FillWeight = 50F;
            resources.ApplyResources(this.Col_DetectCollisions, "Col_DetectCollisions");
            this.Col_DetectCollisions.Name = "Col_DetectCollisions";
            this.Col_DetectCollisions.ReadOnly = true;
            // 
            // Col_Description
            // 
            this.Col_Description.DataPropertyName = "Description";
            this.Col_Description.FillWeight = 200F;
            resources.ApplyResources(this.Col_Description, "Col_Description");
            this.Col_Description.Name = "Col_Description";
            this.Col_Description.ReadOnly = true;
            // 
            // Col_Date
            // 
            this.Col_Date.DataPropertyName = "Date";
            dataGridViewCellStyle2.Format = "yyyy-MM-dd";
            dataGridViewCellStyle2.NullValue = null;
            this.Col_Date.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Col_Date, "Col_Date");
            this.Col_Date.Name = "Col_Date";
            this.Col_Date.ReadOnly = true;
            // 
            // Col_Author
            // 
            this.Col_Author.DataPropertyName = "Author";
            resources.ApplyResources(this.Col_Author, "Col_Author");
            this.Col_Author.Name = "Col_Author";
            this.Col_Author.ReadOnly = true;
            // 
            // TTestMerging
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.IconMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "TTestMerging";
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
