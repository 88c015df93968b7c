namespace CalcEditor
{
    partial class TVariableGrid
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TVariableGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DoubleGrid = new System.Windows.Forms.DataGridView();
            this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CM_InsertVariable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_RenameSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_ChangeVariableType = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_ToDouble = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_ToString = new System.Windows.Forms.ToolStripMenuItem();
            this.CM_ToBool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_Delete = new System.Windows.Forms.ToolStripMenuItem();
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
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.BoolGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbColumn7 = new ControlsLibrary.ETBColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tab_Structured = new System.Windows.Forms.TabPage();
            this.ObjectGrid = new System.Windows.Forms.DataGridView();
            this.Structured_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Structured_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Structured_Symbol = new ControlsLibrary.ETBColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ViewValue = new System.Windows.Forms.DataGridViewButtonColumn();
            this.VariableWatch = new global::CalcEditor.DockComponents.VariableGrid.TVariableWatch();
            this.DG_ESA_ID = new ControlsLibrary.ETBColumn();
            this.DG_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DG_Symbol = new ControlsLibrary.ETBColumn();
            this.DG_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DG_Unit = new ControlsLibrary.ETBColumn();
            this.DG_Precisioin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DoubleGrid)).BeginInit();
            this.ContMenu.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StringGrid)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BoolGrid)).BeginInit();
            this.Tab_Structured.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // DoubleGrid
            // 
            this.DoubleGrid.AllowUserToAddRows = false;
            this.DoubleGrid.AllowUserToResizeRows = false;
            this.DoubleGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DoubleGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DoubleGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DG_ESA_ID,
            this.DG_Description,
            this.DG_Symbol,
            this.DG_Value,
            this.DG_Unit,
            this.DG_Precisioin});
            this.DoubleGrid.ContextMenuStrip = this.ContMenu;
            resources.ApplyResources(this.DoubleGrid, "DoubleGrid");
            this.DoubleGrid.Name = "DoubleGrid";
            this.DoubleGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DoubleGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.Grid_CellFormatting);
            this.DoubleGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grid_DataError);
            this.DoubleGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.Grid_UserDeletingRow);
            // 
            // ContMenu
            // 
            this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_InsertVariable,
            this.toolStripMenuItem2,
            this.CM_RenameSelected,
            this.CM_ChangeVariableType,
            this.toolStripMenuItem1,
            this.CM_Delete});
            this.ContMenu.Name = "ContMenu";
            resources.ApplyResources(this.ContMenu, "ContMenu");
            this.ContMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContMenu_Opening);
            // 
            // CM_InsertVariable
            // 
            this.CM_InsertVariable.Name = "CM_InsertVariable";
            resources.ApplyResources(this.CM_InsertVariable, "CM_InsertVariable");
            this.CM_InsertVariable.Click += new System.EventHandler(this.CM_InsertVariable_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // CM_RenameSelected
            // 
            this.CM_RenameSelected.Name = "CM_RenameSelected";
            resources.ApplyResources(this.CM_RenameSelected, "CM_RenameSelected");
            this.CM_RenameSelected.Click += new System.EventHandler(this.CM_RenameSelected_Click);
            // 
            // CM_ChangeVariableType
            // 
            this.CM_ChangeVariableType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_ToDouble,
            this.CM_ToString,
            this.CM_ToBool});
            this.CM_ChangeVariableType.Name = "CM_ChangeVariableType";
            resources.ApplyResources(this.CM_ChangeVariableType, "CM_ChangeVariableType");
            // 
            // CM_ToDouble
            // 
            this.CM_ToDouble.Name = "CM_ToDouble";
            resources.ApplyResources(this.CM_ToDouble, "CM_ToDouble");
            this.CM_ToDouble.Click += new System.EventHandler(this.CM_ToDouble_Click);
            // 
            // CM_ToString
            // 
            this.CM_ToString.Name = "CM_ToString";
            resources.ApplyResources(this.CM_ToString, "CM_ToString");
            this.CM_ToString.Click += new System.EventHandler(this.CM_ToString_Click);
            // 
            // CM_ToBool
            // 
            this.CM_ToBool.Name = "CM_ToBool";
            resources.ApplyResources(this.CM_ToBool, "CM_ToBool");
            this.CM_ToBool.Click += new System.EventHandler(this.CM_ToBool_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // CM_Delete
            // 
            this.CM_Delete.Name = "CM_Delete";
            resources.ApplyResources(this.CM_Delete, "CM_Delete");
            this.CM_Delete.Click += new System.EventHandler(this.CM_Delete_Click);
            // 
            // rtbColumn1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.rtbColumn1.Name = "rtbColumn1";
            this.rtbColumn1.ReadOnly = true;
            resources.ApplyResources(this.rtbColumn1, "rtbColumn1");
            // 
            // rtbColumn2
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn2.DefaultCellStyle = dataGridViewCellStyle2;
            this.rtbColumn2.Name = "rtbColumn2";
            resources.ApplyResources(this.rtbColumn2, "rtbColumn2");
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn1.FillWeight = 400F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // rtbColumn3
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn3.DefaultCellStyle = dataGridViewCellStyle4;
            this.rtbColumn3.Name = "rtbColumn3";
            this.rtbColumn3.ReadOnly = true;
            resources.ApplyResources(this.rtbColumn3, "rtbColumn3");
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // rtbColumn4
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn4.DefaultCellStyle = dataGridViewCellStyle6;
            this.rtbColumn4.Name = "rtbColumn4";
            resources.ApplyResources(this.rtbColumn4, "rtbColumn4");
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn3.FillWeight = 50F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn4.FillWeight = 50F;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.tabPage1);
            this.TabControl.Controls.Add(this.tabPage2);
            this.TabControl.Controls.Add(this.tabPage3);
            this.TabControl.Controls.Add(this.Tab_Structured);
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
            this.StringGrid.AllowUserToResizeRows = false;
            this.StringGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.StringGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.StringGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.rtbColumn5,
            this.dataGridViewTextBoxColumn7});
            this.StringGrid.ContextMenuStrip = this.ContMenu;
            resources.ApplyResources(this.StringGrid, "StringGrid");
            this.StringGrid.Name = "StringGrid";
            this.StringGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.StringGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.Grid_CellFormatting);
            this.StringGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grid_DataError);
            this.StringGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.Grid_UserDeletingRow);
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "ESA_ID";
            dataGridViewCellStyle9.NullValue = "\"\"";
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Description0";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.NullValue = "\"\"";
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn6.FillWeight = 200F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // rtbColumn5
            // 
            this.rtbColumn5.DataPropertyName = "Name";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn5.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.rtbColumn5, "rtbColumn5");
            this.rtbColumn5.Name = "rtbColumn5";
            this.rtbColumn5.ReadOnly = true;
            this.rtbColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "DefaultValue";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.NullValue = "\"\"";
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn7.FillWeight = 300F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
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
            this.BoolGrid.AllowUserToResizeRows = false;
            this.BoolGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.BoolGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.BoolGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.rtbColumn7,
            this.dataGridViewTextBoxColumn12});
            this.BoolGrid.ContextMenuStrip = this.ContMenu;
            resources.ApplyResources(this.BoolGrid, "BoolGrid");
            this.BoolGrid.Name = "BoolGrid";
            this.BoolGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.BoolGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grid_DataError);
            this.BoolGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.Grid_UserDeletingRow);
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "ESA_ID";
            dataGridViewCellStyle13.NullValue = "\"\"";
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "Description0";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.NullValue = "\"\"";
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn11.FillWeight = 400F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn11, "dataGridViewTextBoxColumn11");
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // 
            // rtbColumn7
            // 
            this.rtbColumn7.DataPropertyName = "Name";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn7.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.rtbColumn7, "rtbColumn7");
            this.rtbColumn7.Name = "rtbColumn7";
            this.rtbColumn7.ReadOnly = true;
            this.rtbColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "DefaultValue";
            resources.ApplyResources(this.dataGridViewTextBoxColumn12, "dataGridViewTextBoxColumn12");
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Tab_Structured
            // 
            this.Tab_Structured.Controls.Add(this.ObjectGrid);
            resources.ApplyResources(this.Tab_Structured, "Tab_Structured");
            this.Tab_Structured.Name = "Tab_Structured";
            this.Tab_Structured.UseVisualStyleBackColor = true;
            // 
            // ObjectGrid
            // 
            this.ObjectGrid.AllowUserToAddRows = false;
            this.ObjectGrid.AllowUserToResizeRows = false;
            this.ObjectGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ObjectGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ObjectGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Structured_ID,
            this.Structured_Description,
            this.Structured_Symbol,
            this.Value,
            this.ViewValue});
            this.ObjectGrid.ContextMenuStrip = this.ContMenu;
            resources.ApplyResources(this.ObjectGrid, "ObjectGrid");
            this.ObjectGrid.Name = "ObjectGrid";
            this.ObjectGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.StructuredGrid_CellContentClick);
            this.ObjectGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grid_DataError);
            this.ObjectGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.Grid_UserDeletingRow);
            // 
            // Structured_ID
            // 
            this.Structured_ID.DataPropertyName = "ESA_ID";
            dataGridViewCellStyle16.NullValue = "\"\"";
            this.Structured_ID.DefaultCellStyle = dataGridViewCellStyle16;
            this.Structured_ID.FillWeight = 82.39797F;
            resources.ApplyResources(this.Structured_ID, "Structured_ID");
            this.Structured_ID.Name = "Structured_ID";
            // 
            // Structured_Description
            // 
            this.Structured_Description.DataPropertyName = "Description0";
            dataGridViewCellStyle17.NullValue = "\"\"";
            this.Structured_Description.DefaultCellStyle = dataGridViewCellStyle17;
            this.Structured_Description.FillWeight = 164.7959F;
            resources.ApplyResources(this.Structured_Description, "Structured_Description");
            this.Structured_Description.Name = "Structured_Description";
            // 
            // Structured_Symbol
            // 
            this.Structured_Symbol.DataPropertyName = "Name";
            this.Structured_Symbol.FillWeight = 82.39797F;
            resources.ApplyResources(this.Structured_Symbol, "Structured_Symbol");
            this.Structured_Symbol.Name = "Structured_Symbol";
            this.Structured_Symbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Value
            // 
            this.Value.DataPropertyName = "ValueType";
            this.Value.FillWeight = 82.39797F;
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // ViewValue
            // 
            this.ViewValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ViewValue.FillWeight = 1F;
            resources.ApplyResources(this.ViewValue, "ViewValue");
            this.ViewValue.Name = "ViewValue";
            this.ViewValue.Text = "...";
            // 
            // VariableWatch
            // 
            resources.ApplyResources(this.VariableWatch, "VariableWatch");
            this.VariableWatch.Name = "VariableWatch";
            // 
            // DG_ESA_ID
            // 
            this.DG_ESA_ID.DataPropertyName = "ESA_ID";
            dataGridViewCellStyle18.NullValue = "\"\"";
            this.DG_ESA_ID.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.DG_ESA_ID, "DG_ESA_ID");
            this.DG_ESA_ID.Name = "DG_ESA_ID";
            this.DG_ESA_ID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DG_ESA_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DG_Description
            // 
            this.DG_Description.DataPropertyName = "Description0";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DG_Description.DefaultCellStyle = dataGridViewCellStyle19;
            this.DG_Description.FillWeight = 400F;
            resources.ApplyResources(this.DG_Description, "DG_Description");
            this.DG_Description.Name = "DG_Description";
            // 
            // DG_Symbol
            // 
            this.DG_Symbol.DataPropertyName = "Name";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DG_Symbol.DefaultCellStyle = dataGridViewCellStyle20;
            resources.ApplyResources(this.DG_Symbol, "DG_Symbol");
            this.DG_Symbol.Name = "DG_Symbol";
            this.DG_Symbol.ReadOnly = true;
            this.DG_Symbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DG_Value
            // 
            this.DG_Value.DataPropertyName = "GridString";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DG_Value.DefaultCellStyle = dataGridViewCellStyle21;
            resources.ApplyResources(this.DG_Value, "DG_Value");
            this.DG_Value.Name = "DG_Value";
            // 
            // DG_Unit
            // 
            this.DG_Unit.DataPropertyName = "sUnit";
            resources.ApplyResources(this.DG_Unit, "DG_Unit");
            this.DG_Unit.Name = "DG_Unit";
            this.DG_Unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DG_Precisioin
            // 
            this.DG_Precisioin.DataPropertyName = "Precision";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DG_Precisioin.DefaultCellStyle = dataGridViewCellStyle22;
            this.DG_Precisioin.FillWeight = 50F;
            resources.ApplyResources(this.DG_Precisioin, "DG_Precisioin");
            this.DG_Precisioin.Name = "DG_Precisioin";
            // 
            // TVariableGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.VariableWatch);
            this.Name = "TVariableGrid";
            ((System.ComponentModel.ISupportInitialize)(this.DoubleGrid)).EndInit();
            this.ContMenu.ResumeLayout(false);
            this.TabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StringGrid)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BoolGrid)).EndInit();
            this.Tab_Structured.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ObjectGrid)).EndInit();
            this.ResumeLayout(false);

        }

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
        private System.Windows.Forms.ContextMenuStrip ContMenu;
        private System.Windows.Forms.ToolStripMenuItem CM_ChangeVariableType;
        private System.Windows.Forms.ToolStripMenuItem CM_ToDouble;
        private System.Windows.Forms.ToolStripMenuItem CM_ToString;
        private System.Windows.Forms.ToolStripMenuItem CM_ToBool;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem CM_Delete;
        private System.Windows.Forms.ToolStripMenuItem CM_RenameSelected;
        private System.Windows.Forms.TabPage Tab_Structured;
        private System.Windows.Forms.DataGridView ObjectGrid;
        private System.Windows.Forms.ToolStripMenuItem CM_InsertVariable;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private ControlsLibrary.ETBColumn rtbColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private ControlsLibrary.ETBColumn rtbColumn7;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Structured_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Structured_Description;
        private ControlsLibrary.ETBColumn Structured_Symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewButtonColumn ViewValue;
        private global::CalcEditor.DockComponents.VariableGrid.TVariableWatch VariableWatch;
        private ControlsLibrary.ETBColumn DG_ESA_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DG_Description;
        private ControlsLibrary.ETBColumn DG_Symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn DG_Value;
        private ControlsLibrary.ETBColumn DG_Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn DG_Precisioin;
    }
}
