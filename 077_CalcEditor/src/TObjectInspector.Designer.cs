namespace CalcEditor
{
  partial class TObjectInspector
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PropertyGrid PropGrid;
    private System.Windows.Forms.Panel panel1;
    private ControlsLibrary.TExtendedLabel L_VarName;
    private System.Windows.Forms.Label label1;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TObjectInspector));
      this.PropGrid = new System.Windows.Forms.PropertyGrid();
      this.panel1 = new System.Windows.Forms.Panel();
      this.L_VarName = new ControlsLibrary.TExtendedLabel();
      this.label1 = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // PropGrid
      // 
      resources.ApplyResources(this.PropGrid, "PropGrid");
      this.PropGrid.LineColor = System.Drawing.Color.White;
      this.PropGrid.Name = "PropGrid";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.L_VarName);
      this.panel1.Controls.Add(this.label1);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // L_VarName
      // 
      this.L_VarName.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.L_VarName.AutoHeight = false;
      this.L_VarName.AutoWidth = false;
      resources.ApplyResources(this.L_VarName, "L_VarName");
      ((System.Windows.Forms.Control)this.L_VarName).Name = "L_VarName";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // TObjectInspector
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.PropGrid);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "TObjectInspector";
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
