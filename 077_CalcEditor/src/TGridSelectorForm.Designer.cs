namespace CalcEditor
{
  partial class TGridSelectorForm
  {
    /// <summary>
    /// Designer variable used to keep track of non-visual components.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private TGridSelector GridSelector;

    /// <summary>
    /// Disposes resources used by the form.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TGridSelectorForm));
      this.GridSelector = new CalcEditor.TGridSelector();
      this.SuspendLayout();
      // 
      // GridSelector
      // 
      resources.ApplyResources(this.GridSelector, "GridSelector");
      this.GridSelector.HooverCell = new System.Drawing.Point(-1, -1);
      this.GridSelector.Name = "GridSelector";
      this.GridSelector.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GridSelector_MouseClick);
      // 
      // TGridSelectorForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.GridSelector);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "TGridSelectorForm";
      this.ResumeLayout(false);
    }
  }
}
