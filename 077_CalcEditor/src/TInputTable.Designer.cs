namespace CalcEditor
{
  partial class TInputTable
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.DataGridView Grid;
    private System.Windows.Forms.ContextMenuStrip CM_Selection;
    private System.Windows.Forms.ToolStripMenuItem CM_Select;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem CM_Unselect;
    private System.Windows.Forms.ToolStrip IconMenu;
    private System.Windows.Forms.ToolStripButton IM_SelectCells;
    private System.Windows.Forms.ToolStripButton IM_UnselectCells;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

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
      this.Grid = new System.Windows.Forms.DataGridView();
      this.CM_Selection = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.CM_Select = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.CM_Unselect = new System.Windows.Forms.ToolStripMenuItem();
      this.IconMenu = new System.Windows.Forms.ToolStrip();
      this.IM_SelectCells = new System.Windows.Forms.ToolStripButton();
      this.IM_UnselectCells = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
      this.CM_Selection.SuspendLayout();
      this.IconMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // Grid
      // 
      this.Grid.AllowUserToAddRows = false;
      this.Grid.AllowUserToDeleteRows = false;
      this.Grid.AllowUserToResizeRows = false;
      this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.Grid.ContextMenuStrip = this.CM_Selection;
      this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
      this.Grid.Location = new System.Drawing.Point(0, 25);
      this.Grid.Name = "Grid";
      this.Grid.RowHeadersWidth = 30;
      this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.Grid.Size = new System.Drawing.Size(424, 470);
      this.Grid.TabIndex = 2;
      this.Grid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.Grid_RowPostPaint);
      this.Grid.SelectionChanged += new System.EventHandler(this.Grid_SelectionChanged);
      this.Grid.Leave += new System.EventHandler(this.Grid_Leave);
      // 
      // CM_Selection
      // 
      this.CM_Selection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_Select,
            this.toolStripSeparator3,
            this.CM_Unselect});
      this.CM_Selection.Name = "ContMenu";
      this.CM_Selection.Size = new System.Drawing.Size(146, 54);
      // 
      // CM_Select
      // 
      this.CM_Select.Name = "CM_Select";
      this.CM_Select.Size = new System.Drawing.Size(152, 22);
      this.CM_Select.Text = "Select cells";
      this.CM_Select.Click += new System.EventHandler(this.CM_Select_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
      // 
      // CM_Unselect
      // 
      this.CM_Unselect.Name = "CM_Unselect";
      this.CM_Unselect.Size = new System.Drawing.Size(152, 22);
      this.CM_Unselect.Text = "Unselect cells";
      this.CM_Unselect.Click += new System.EventHandler(this.CM_Unselect_Click);
      // 
      // IconMenu
      // 
      this.IconMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_SelectCells,
            this.IM_UnselectCells,
            this.toolStripSeparator5});
      this.IconMenu.Location = new System.Drawing.Point(0, 0);
      this.IconMenu.Name = "IconMenu";
      this.IconMenu.Size = new System.Drawing.Size(424, 25);
      this.IconMenu.TabIndex = 3;
      this.IconMenu.Text = "toolStrip1";
      // 
      // IM_SelectCells
      // 
      this.IM_SelectCells.Enabled = false;
      this.IM_SelectCells.Image = CalcEditor.Properties.Resources.SelectCells;
      this.IM_SelectCells.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.IM_SelectCells.Name = "IM_SelectCells";
      this.IM_SelectCells.Size = new System.Drawing.Size(84, 22);
      this.IM_SelectCells.Text = "Select cells";
      this.IM_SelectCells.Click += new System.EventHandler(this.CM_Select_Click);
      // 
      // IM_UnselectCells
      // 
      this.IM_UnselectCells.Enabled = false;
      this.IM_UnselectCells.Image = CalcEditor.Properties.Resources.UnselectCells;
      this.IM_UnselectCells.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.IM_UnselectCells.Name = "IM_UnselectCells";
      this.IM_UnselectCells.Size = new System.Drawing.Size(98, 22);
      this.IM_UnselectCells.Text = "Unselect cells";
      this.IM_UnselectCells.Click += new System.EventHandler(this.CM_Unselect_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
      // 
      // TInputTable
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.Grid);
      this.Controls.Add(this.IconMenu);
      this.Name = "TInputTable";
      this.Size = new System.Drawing.Size(424, 495);
      ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
      this.CM_Selection.ResumeLayout(false);
      this.IconMenu.ResumeLayout(false);
      this.IconMenu.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
