namespace User
{
  partial class TAnnotation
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TAnnotation));
      this.Browser = new System.Windows.Forms.WebBrowser();
      this.IconMenu = new System.Windows.Forms.ToolStrip();
      this.BTN_Back = new System.Windows.Forms.ToolStripButton();
      this.BTN_Forward = new System.Windows.Forms.ToolStripButton();
      this.L_Address = new System.Windows.Forms.ToolStripLabel();
      this.IconMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // Browser
      // 
      resources.ApplyResources(this.Browser, "Browser");
      this.Browser.Name = "Browser";
      this.Browser.ScriptErrorsSuppressed = true;
      this.Browser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.Browser_Navigated);
      // 
      // IconMenu
      // 
      this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BTN_Back,
            this.BTN_Forward,
            this.L_Address});
      resources.ApplyResources(this.IconMenu, "IconMenu");
      this.IconMenu.Name = "IconMenu";
      // 
      // BTN_Back
      // 
      this.BTN_Back.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.BTN_Back.Image = global::User.Properties.Resources.NavBack;
      resources.ApplyResources(this.BTN_Back, "BTN_Back");
      this.BTN_Back.Name = "BTN_Back";
      this.BTN_Back.Click += new System.EventHandler(this.BTN_Back_Click);
      // 
      // BTN_Forward
      // 
      this.BTN_Forward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.BTN_Forward.Image = global::User.Properties.Resources.NavForward;
      resources.ApplyResources(this.BTN_Forward, "BTN_Forward");
      this.BTN_Forward.Name = "BTN_Forward";
      this.BTN_Forward.Click += new System.EventHandler(this.BTN_Forward_Click);
      // 
      // E_Address
      // 
      this.L_Address.Name = "E_Address";
      resources.ApplyResources(this.L_Address, "E_Address");
      // 
      // TAnnotation
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.Browser);
      this.Controls.Add(this.IconMenu);
      this.Name = "TAnnotation";
      this.IconMenu.ResumeLayout(false);
      this.IconMenu.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.WebBrowser Browser;
    private System.Windows.Forms.ToolStrip IconMenu;
    private System.Windows.Forms.ToolStripButton BTN_Back;
    private System.Windows.Forms.ToolStripButton BTN_Forward;
    private System.Windows.Forms.ToolStripLabel L_Address;

  }
}
