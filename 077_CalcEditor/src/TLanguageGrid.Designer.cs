namespace CalcEditor
   {
   partial class TLanguageGrid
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
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TLanguageGrid));
         this.Grid = new System.Windows.Forms.DataGridView();
         this.Col_Translate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.Col_ID = new ControlsLibrary.ETBColumn();
         this.ENU = new ControlsLibrary.ETBColumn();
         this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.CM_AddLanguage = new System.Windows.Forms.ToolStripMenuItem();
         this.CM_Rename = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
         this.CM_SetDefault = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
         this.CM_DeleteLanguage = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStrip1 = new System.Windows.Forms.ToolStrip();
         this.IM_Export = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.IM_Import = new System.Windows.Forms.ToolStripButton();
         this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
         this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
         this.etbColumn1 = new ControlsLibrary.ETBColumn();
         this.etbColumn2 = new ControlsLibrary.ETBColumn();
         ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
         this.ContMenu.SuspendLayout();
         this.toolStrip1.SuspendLayout();
         this.SuspendLayout();
         // 
         // Grid
         // 
         this.Grid.AllowUserToAddRows = false;
         this.Grid.AllowUserToResizeRows = false;
         this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Translate,
            this.Col_ID,
            this.ENU});
         this.Grid.ContextMenuStrip = this.ContMenu;
         dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
         dataGridViewCellStyle4.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
         dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
         this.Grid.DefaultCellStyle = dataGridViewCellStyle4;
         resources.ApplyResources(this.Grid, "Grid");
         this.Grid.Name = "Grid";
         this.Grid.RowHeadersVisible = false;
         this.Grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Grid_CellBeginEdit);
         this.Grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellEndEdit);
         // 
         // Col_Translate
         // 
         resources.ApplyResources(this.Col_Translate, "Col_Translate");
         this.Col_Translate.Name = "Col_Translate";
         // 
         // Col_ID
         // 
         resources.ApplyResources(this.Col_ID, "Col_ID");
         this.Col_ID.Name = "Col_ID";
         this.Col_ID.ReadOnly = true;
         this.Col_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
         // 
         // ENU
         // 
         this.ENU.FillWeight = 500F;
         resources.ApplyResources(this.ENU, "ENU");
         this.ENU.Name = "ENU";
         this.ENU.ReadOnly = true;
         this.ENU.Resizable = System.Windows.Forms.DataGridViewTriState.True;
         this.ENU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
         // 
         // ContMenu
         // 
         this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_AddLanguage,
            this.CM_Rename,
            this.toolStripMenuItem1,
            this.CM_SetDefault,
            this.toolStripMenuItem2,
            this.CM_DeleteLanguage});
         this.ContMenu.Name = "ContMenu";
         resources.ApplyResources(this.ContMenu, "ContMenu");
         this.ContMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContMenu_Opening);
         // 
         // CM_AddLanguage
         // 
         this.CM_AddLanguage.Name = "CM_AddLanguage";
         resources.ApplyResources(this.CM_AddLanguage, "CM_AddLanguage");
         this.CM_AddLanguage.Click += new System.EventHandler(this.CM_AddLanguage_Click);
         // 
         // CM_Rename
         // 
         this.CM_Rename.Name = "CM_Rename";
         resources.ApplyResources(this.CM_Rename, "CM_Rename");
         this.CM_Rename.Click += new System.EventHandler(this.CM_Rename_Click);
         // 
         // toolStripMenuItem1
         // 
         this.toolStripMenuItem1.Name = "toolStripMenuItem1";
         resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
         // 
         // CM_SetDefault
         // 
         this.CM_SetDefault.Name = "CM_SetDefault";
         resources.ApplyResources(this.CM_SetDefault, "CM_SetDefault");
         this.CM_SetDefault.Click += new System.EventHandler(this.CM_SetDefault_Click);
         // 
         // toolStripMenuItem2
         // 
         this.toolStripMenuItem2.Name = "toolStripMenuItem2";
         resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
         // 
         // CM_DeleteLanguage
         // 
         this.CM_DeleteLanguage.Name = "CM_DeleteLanguage";
         resources.ApplyResources(this.CM_DeleteLanguage, "CM_DeleteLanguage");
         this.CM_DeleteLanguage.Click += new System.EventHandler(this.CM_DeleteLanguage_Click);
         // 
         // toolStrip1
         // 
         this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Export,
            this.toolStripSeparator1,
            this.IM_Import});
         resources.ApplyResources(this.toolStrip1, "toolStrip1");
         this.toolStrip1.Name = "toolStrip1";
         // 
         // IM_Export
         // 
         this.IM_Export.Image = global::CalcEditor.Properties.Resources.Export;
         resources.ApplyResources(this.IM_Export, "IM_Export");
         this.IM_Export.Name = "IM_Export";
         this.IM_Export.Click += new System.EventHandler(this.IM_Export_Click);
         // 
         // toolStripSeparator1
         // 
         this.toolStripSeparator1.Name = "toolStripSeparator1";
         resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
         // 
         // IM_Import
         // 
         this.IM_Import.Image = global::CalcEditor.Properties.Resources.Import;
         resources.ApplyResources(this.IM_Import, "IM_Import");
         this.IM_Import.Name = "IM_Import";
         this.IM_Import.Click += new System.EventHandler(this.IM_Import_Click);
         // 
         // SaveDialog
         // 
         resources.ApplyResources(this.SaveDialog, "SaveDialog");
         // 
         // OpenDialog
         // 
         resources.ApplyResources(this.OpenDialog, "OpenDialog");
         // 
         // etbColumn1
         // 
         resources.ApplyResources(this.etbColumn1, "etbColumn1");
         this.etbColumn1.Name = "etbColumn1";
         this.etbColumn1.ReadOnly = true;
         this.etbColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
         // 
         // etbColumn2
         // 
         this.etbColumn2.FillWeight = 500F;
         resources.ApplyResources(this.etbColumn2, "etbColumn2");
         this.etbColumn2.Name = "etbColumn2";
         this.etbColumn2.ReadOnly = true;
         this.etbColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
         this.etbColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
         // 
         // TLanguageGrid
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.Grid);
         this.Controls.Add(this.toolStrip1);
         this.Name = "TLanguageGrid";
         ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
         this.ContMenu.ResumeLayout(false);
         this.toolStrip1.ResumeLayout(false);
         this.toolStrip1.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

         }

      #endregion

      private System.Windows.Forms.ContextMenuStrip ContMenu;
      private System.Windows.Forms.ToolStripMenuItem CM_AddLanguage;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
      private System.Windows.Forms.ToolStripMenuItem CM_DeleteLanguage;
      public System.Windows.Forms.DataGridView Grid;
      private System.Windows.Forms.ToolStripMenuItem CM_Rename;
      private System.Windows.Forms.ToolStripMenuItem CM_SetDefault;
      private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
      private System.Windows.Forms.ToolStrip toolStrip1;
      private System.Windows.Forms.ToolStripButton IM_Export;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      private System.Windows.Forms.ToolStripButton IM_Import;
      private System.Windows.Forms.SaveFileDialog SaveDialog;
      private System.Windows.Forms.OpenFileDialog OpenDialog;
      private ControlsLibrary.ETBColumn etbColumn1;
      private ControlsLibrary.ETBColumn etbColumn2;
      private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Translate;
      private ControlsLibrary.ETBColumn Col_ID;
      private ControlsLibrary.ETBColumn ENU;
      }
   }
