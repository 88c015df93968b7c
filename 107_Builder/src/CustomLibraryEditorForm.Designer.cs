namespace Builder
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Equations4;

    
    public partial class CustomLibraryEditorForm : System.Windows.Forms.Form
    {
        
        #region Обязательные методы для поддержки конструктора - не изменяйте
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new Container();
			var resources = new ComponentResourceManager(typeof (CustomLibraryEditorForm));
			this.Grid = new ControlsLibrary.TGrid();
			this.IconMenu = new ToolStrip();
			this.IM_New = new ToolStripButton();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.IM_Open = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.IM_Save = new ToolStripButton();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.IM_AddColumn = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.IM_ColumnProperties = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.IM_RemoveColumn = new ToolStripButton();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.OpenDialog = new OpenFileDialog();
			this.SaveDialog = new SaveFileDialog();
			this.MainMenu = new MenuStrip();
			this.fileToolStripMenuItem = new ToolStripMenuItem();
			this.MM_New = new ToolStripMenuItem();
			this.MM_Open = new ToolStripMenuItem();
			this.MM_Save = new ToolStripMenuItem();
			this.MM_SaveAs = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.MM_Exit = new ToolStripMenuItem();
			this.dataToolStripMenuItem = new ToolStripMenuItem();
			this.MM_AddColumn = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.MM_RemoveColumn = new ToolStripMenuItem();
			((ISupportInitialize) (this.Grid)).BeginInit();
			this.IconMenu.SuspendLayout();
			this.MainMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// Grid
			// 
            this.Grid.AllowUserToOrderColumns = true;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			resources.ApplyResources(this.Grid, "Grid");
			this.Grid.Name = "Grid";
			this.Grid.NullValue = null;
			this.Grid.CellMouseUp += this.Grid_CellMouseUp;
			this.Grid.CellValidating += this.Grid_CellValidating;
			this.Grid.SelectionChanged += this.Grid_SelectionChanged;
			// 
			// IconMenu
			// 
			this.IconMenu.Items.AddRange(new ToolStripItem[] {
            this.IM_New,
            this.toolStripSeparator6,
            this.IM_Open,
            this.toolStripSeparator2,
            this.IM_Save,
            this.toolStripSeparator5,
            this.IM_AddColumn,
            this.toolStripSeparator1,
            this.IM_ColumnProperties,
            this.toolStripSeparator3,
            this.IM_RemoveColumn,
            this.toolStripSeparator4});
			resources.ApplyResources(this.IconMenu, "IconMenu");
			this.IconMenu.Name = "IconMenu";
			// 
			// IM_New
			// 
			this.IM_New.Image = Builder.Properties.Resources.NewDocumentHS;
			resources.ApplyResources(this.IM_New, "IM_New");
			this.IM_New.Name = "IM_New";
			this.IM_New.Click += this.IM_New_Click;
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// IM_Open
			// 
			this.IM_Open.Image = Builder.Properties.Resources.Open;
			resources.ApplyResources(this.IM_Open, "IM_Open");
			this.IM_Open.Name = "IM_Open";
			this.IM_Open.Click += this.IM_Open_Click;
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// IM_Save
			// 
			resources.ApplyResources(this.IM_Save, "IM_Save");
			this.IM_Save.Image = Builder.Properties.Resources.Save;
			this.IM_Save.Name = "IM_Save";
			this.IM_Save.Click += this.IM_Save_Click;
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// IM_AddColumn
			// 
			this.IM_AddColumn.Image = Builder.Properties.Resources.AddTable;
			resources.ApplyResources(this.IM_AddColumn, "IM_AddColumn");
			this.IM_AddColumn.Name = "IM_AddColumn";
			this.IM_AddColumn.Click += this.IM_AddColumn_Click;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// IM_ColumnProperties
			// 
			this.IM_ColumnProperties.Image = Builder.Properties.Resources.OptionsHS;
			resources.ApplyResources(this.IM_ColumnProperties, "IM_ColumnProperties");
			this.IM_ColumnProperties.Name = "IM_ColumnProperties";
			this.IM_ColumnProperties.Click += this.IM_ColumnProperties_Click;
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// IM_RemoveColumn
			// 
			this.IM_RemoveColumn.Image = Builder.Properties.Resources.Delete;
			resources.ApplyResources(this.IM_RemoveColumn, "IM_RemoveColumn");
			this.IM_RemoveColumn.Name = "IM_RemoveColumn";
			this.IM_RemoveColumn.Click += this.IM_RemoveColumn_Click;
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// OpenDialog
			// 
			resources.ApplyResources(this.OpenDialog, "OpenDialog");
			// 
			// SaveDialog
			// 
			this.SaveDialog.DefaultExt = "xml";
			resources.ApplyResources(this.SaveDialog, "SaveDialog");
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.dataToolStripMenuItem});
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.Name = "MainMenu";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.MM_New,
            this.MM_Open,
            this.MM_Save,
            this.MM_SaveAs,
            this.toolStripMenuItem1,
            this.MM_Exit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			// 
			// MM_New
			// 
			this.MM_New.Image = Builder.Properties.Resources.NewDocumentHS;
			this.MM_New.Name = "MM_New";
			resources.ApplyResources(this.MM_New, "MM_New");
			this.MM_New.Click += this.IM_New_Click;
			// 
			// MM_Open
			// 
			this.MM_Open.Image = Builder.Properties.Resources.Open;
			this.MM_Open.Name = "MM_Open";
			resources.ApplyResources(this.MM_Open, "MM_Open");
			this.MM_Open.Click += this.IM_Open_Click;
			// 
			// MM_Save
			// 
			this.MM_Save.Image = Builder.Properties.Resources.Save;
			this.MM_Save.Name = "MM_Save";
			resources.ApplyResources(this.MM_Save, "MM_Save");
			this.MM_Save.Click += this.IM_Save_Click;
			// 
			// MM_SaveAs
			// 
			this.MM_SaveAs.Name = "MM_SaveAs";
			resources.ApplyResources(this.MM_SaveAs, "MM_SaveAs");
			this.MM_SaveAs.Click += this.IM_SaveAs_Click;
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// MM_Exit
			// 
			this.MM_Exit.Name = "MM_Exit";
			resources.ApplyResources(this.MM_Exit, "MM_Exit");
			this.MM_Exit.Click += this.MM_Exit_Click;
			// 
			// dataToolStripMenuItem
			// 
			this.dataToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.MM_AddColumn,
            this.toolStripMenuItem2,
            this.MM_RemoveColumn});
			this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
			resources.ApplyResources(this.dataToolStripMenuItem, "dataToolStripMenuItem");
			// 
			// MM_AddColumn
			// 
			this.MM_AddColumn.Image = Builder.Properties.Resources.AddTable;
			this.MM_AddColumn.Name = "MM_AddColumn";
			resources.ApplyResources(this.MM_AddColumn, "MM_AddColumn");
			this.MM_AddColumn.Click += this.IM_AddColumn_Click;
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// MM_RemoveColumn
			// 
			this.MM_RemoveColumn.Image = Builder.Properties.Resources.Delete;
			this.MM_RemoveColumn.Name = "MM_RemoveColumn";
			resources.ApplyResources(this.MM_RemoveColumn, "MM_RemoveColumn");
			this.MM_RemoveColumn.Click += this.IM_RemoveColumn_Click;
			// 
			// CustomLibraryEditorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.Grid);
			this.Controls.Add(this.IconMenu);
            this.Controls.Add(this.MainMenu);
			this.MainMenuStrip = MainMenu;
			this.Name = "CustomLibraryEditorForm";
			this.TopMost = true;
			this.FormClosing += this.CustomLibraryEditorForm_FormClosing;
			((ISupportInitialize) (this.Grid)).EndInit();
			this.IconMenu.ResumeLayout(false);
			this.IconMenu.PerformLayout();
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion

        private System.ComponentModel.IContainer components;
        private ControlsLibrary.TGrid Grid;
        private System.Windows.Forms.ToolStrip IconMenu;
        private System.Windows.Forms.ToolStripButton IM_AddColumn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton IM_Open;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton IM_Save;
        private System.Windows.Forms.OpenFileDialog OpenDialog;
        private System.Windows.Forms.SaveFileDialog SaveDialog;
        private System.Windows.Forms.ToolStripButton IM_RemoveColumn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton IM_New;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MM_New;
        private System.Windows.Forms.ToolStripMenuItem MM_Open;
        private System.Windows.Forms.ToolStripMenuItem MM_Save;
        private System.Windows.Forms.ToolStripMenuItem MM_SaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem MM_Exit;
        private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MM_AddColumn;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem MM_RemoveColumn;
        private System.Windows.Forms.ToolStripButton IM_ColumnProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
    
}
