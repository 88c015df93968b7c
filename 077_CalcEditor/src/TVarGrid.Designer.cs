using ControlsLibrary;
namespace CalcEditor
{
    partial class TVarGrid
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TVarGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DoubleGrid = new System.Windows.Forms.DataGridView();
            this.DG_ESA_ID = new ControlsLibrary.ETBColumn();
            this.DG_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DG_Symbol = new ControlsLibrary.ETBColumn();
            this.DoubleCol_BtnAdd = new System.Windows.Forms.DataGridViewButtonColumn();
            this.rtbColumn1 = new ControlsLibrary.ETBColumn();
            this.rtbColumn2 = new ControlsLibrary.ETBColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbColumn3 = new ControlsLibrary.ETBColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbColumn4 = new ControlsLibrary.ETBColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.StringGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbColumn5 = new ControlsLibrary.ETBColumn();
            this.StringCol_BtnAdd = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.BoolGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbColumn7 = new ControlsLibrary.ETBColumn();
            this.BoolCol_BtnAdd = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Structured_Symbol = new ControlsLibrary.ETBColumn();
            this.Structured_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Structured_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DoubleGrid)).BeginInit();
            this.TabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StringGrid)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BoolGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // DoubleGrid
            // 
            this.DoubleGrid.AllowUserToAddRows = false;
            this.DoubleGrid.AllowUserToDeleteRows = false;
            this.DoubleGrid.AllowUserToResizeRows = false;
            this.DoubleGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DoubleGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DG_ESA_ID,this.DG_Description,this.DG_Symbol,this.DoubleCol_BtnAdd});
            resources.ApplyResources(this.DoubleGrid, "DoubleGrid");
            this.DoubleGrid.Name = "DoubleGrid";
            this.DoubleGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DoubleGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellContentClick);
            this.DoubleGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseDown);
            this.DoubleGrid.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseMove);
            this.DoubleGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DoubleGrid_CellValidating);
            // 
            // rtbColumn1
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn1.DefaultCellStyle = dataGridViewCellStyle7;
            this.rtbColumn1.Name = "rtbColumn1";
            this.rtbColumn1.ReadOnly = true;
            resources.ApplyResources(this.rtbColumn1, "rtbColumn1");
            // 
            // rtbColumn2
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn2.DefaultCellStyle = dataGridViewCellStyle8;
            this.rtbColumn2.Name = "rtbColumn2";
            resources.ApplyResources(this.rtbColumn2, "rtbColumn2");
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn1.FillWeight = 400f;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // rtbColumn3
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn3.DefaultCellStyle = dataGridViewCellStyle13;
            this.rtbColumn3.Name = "rtbColumn3";
            this.rtbColumn3.ReadOnly = true;
            resources.ApplyResources(this.rtbColumn3, "rtbColumn3");
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // rtbColumn4
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn4.DefaultCellStyle = dataGridViewCellStyle15;
            this.rtbColumn4.Name = "rtbColumn4";
            resources.ApplyResources(this.rtbColumn4, "rtbColumn4");
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn3.FillWeight = 50F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn4.FillWeight = 50F;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.tabPage1);
            this.TabControl.Controls.Add(this.tabPage2);
            this.TabControl.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.DoubleGrid);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.StringGrid);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // StringGrid
            // 
            this.StringGrid.AllowUserToAddRows = false;
            this.StringGrid.AllowUserToDeleteRows = false;
            this.StringGrid.AllowUserToResizeRows = false;
            this.StringGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.StringGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,this.dataGridViewTextBoxColumn6,this.rtbColumn5,this.StringCol_BtnAdd});
            resources.ApplyResources(this.StringGrid, "StringGrid");
            this.StringGrid.Name = "StringGrid";
            this.StringGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.StringGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellContentClick);
            this.StringGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseDown);
            this.StringGrid.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseMove);
            this.StringGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.StringGrid_CellValidating);
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.FillWeight = 200F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn6.FillWeight = 200F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // rtbColumn5
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn5.DefaultCellStyle = dataGridViewCellStyle21;
            resources.ApplyResources(this.rtbColumn5, "rtbColumn5");
            this.rtbColumn5.Name = "rtbColumn5";
            this.rtbColumn5.ReadOnly = true;
            this.rtbColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // StringCol_BtnAdd
            // 
            this.StringCol_BtnAdd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.StringCol_BtnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.StringCol_BtnAdd, "StringCol_BtnAdd");
            this.StringCol_BtnAdd.Name = "StringCol_BtnAdd";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.BoolGrid);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // BoolGrid
            // 
            this.BoolGrid.AllowUserToAddRows = false;
            this.BoolGrid.AllowUserToDeleteRows = false;
            this.BoolGrid.AllowUserToResizeRows = false;
            this.BoolGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.BoolGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn10,this.dataGridViewTextBoxColumn11,this.rtbColumn7,this.BoolCol_BtnAdd});
            resources.ApplyResources(this.BoolGrid, "BoolGrid");
            this.BoolGrid.Name = "BoolGrid";
            this.BoolGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.BoolGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellContentClick);
            this.BoolGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseDown);
            this.BoolGrid.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseMove);
            this.BoolGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.BoolGrid_CellValidating);
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.FillWeight = 200F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn11.FillWeight = 200F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn11, "dataGridViewTextBoxColumn11");
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // 
            // rtbColumn7
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn7.DefaultCellStyle = dataGridViewCellStyle23;
            resources.ApplyResources(this.rtbColumn7, "rtbColumn7");
            this.rtbColumn7.Name = "rtbColumn7";
            this.rtbColumn7.ReadOnly = true;
            this.rtbColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // BoolCol_BtnAdd
            // 
            this.BoolCol_BtnAdd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BoolCol_BtnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.BoolCol_BtnAdd, "BoolCol_BtnAdd");
            this.BoolCol_BtnAdd.Name = "BoolCol_BtnAdd";
            // 
            // Structured_Symbol
            // 
            resources.ApplyResources(this.Structured_Symbol, "Structured_Symbol");
            this.Structured_Symbol.Name = "Structured_Symbol";
            this.Structured_Symbol.ReadOnly = true;
            this.Structured_Symbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Structured_Description
            // 
            this.Structured_Description.FillWeight = 200F;
            resources.ApplyResources(this.Structured_Description, "Structured_Description");
            this.Structured_Description.Name = "Structured_Description";
            // 
            // Structured_ID
            // 
            this.Structured_ID.FillWeight = 200F;
            resources.ApplyResources(this.Structured_ID, "Structured_ID");
            this.Structured_ID.Name = "Structured_ID";
            // 
            // DG_ESA_ID
            // 
            this.DG_ESA_ID.FillWeight = 200F;
            resources.ApplyResources(this.DG_ESA_ID, "DG_ESA_ID");
            this.DG_ESA_ID.Name = "DG_ESA_ID";
            this.DG_ESA_ID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DG_ESA_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DG_Description
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DG_Description.DefaultCellStyle = dataGridViewCellStyle24;
            this.DG_Description.FillWeight = 200F;
            resources.ApplyResources(this.DG_Description, "DG_Description");
            this.DG_Description.Name = "DG_Description";
            // 
            // DG_Symbol
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DG_Symbol.DefaultCellStyle = dataGridViewCellStyle25;
            resources.ApplyResources(this.DG_Symbol, "DG_Symbol");
            this.DG_Symbol.Name = "DG_Symbol";
            this.DG_Symbol.ReadOnly = true;
            this.DG_Symbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DoubleCol_BtnAdd
            // 
            this.DoubleCol_BtnAdd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DoubleCol_BtnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.DoubleCol_BtnAdd, "DoubleCol_BtnAdd");
            this.DoubleCol_BtnAdd.Name = "DoubleCol_BtnAdd";
            // 
            // TVarGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "TVarGrid";
            ((System.ComponentModel.ISupportInitialize)(this.DoubleGrid)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StringGrid)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BoolGrid)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        public System.Windows.Forms.DataGridView DoubleGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private ControlsLibrary.ETBColumn rtbColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private ControlsLibrary.ETBColumn rtbColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private ControlsLibrary.ETBColumn rtbColumn3;
        private ControlsLibrary.ETBColumn rtbColumn4;
        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.DataGridView StringGrid;
        private System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.DataGridView BoolGrid;
        private ControlsLibrary.ETBColumn Structured_Symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn Structured_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Structured_ID;
        private ControlsLibrary.ETBColumn DG_ESA_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DG_Description;
        private ControlsLibrary.ETBColumn DG_Symbol;
        private System.Windows.Forms.DataGridViewButtonColumn DoubleCol_BtnAdd;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private ControlsLibrary.ETBColumn rtbColumn5;
        private System.Windows.Forms.DataGridViewButtonColumn StringCol_BtnAdd;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private ControlsLibrary.ETBColumn rtbColumn7;
        private System.Windows.Forms.DataGridViewButtonColumn BoolCol_BtnAdd;
    }
}
