namespace CalcExe
{
  partial class TCalcExe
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
      this.IconMenu = new System.Windows.Forms.ToolStrip();
      this.IM_StartClient = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_UsedMemory = new System.Windows.Forms.ToolStripLabel();
      this.IM_Refresh = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.MainTimer = new System.Windows.Forms.Timer(this.components);
      this.MainPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.IconMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // IconMenu
      // 
      this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_StartClient,
            this.toolStripSeparator1,
            this.IM_UsedMemory,
            this.IM_Refresh,
            this.toolStripSeparator2});
      this.IconMenu.Location = new System.Drawing.Point(0, 0);
      this.IconMenu.Name = "IconMenu";
      this.IconMenu.Size = new System.Drawing.Size(634, 25);
      this.IconMenu.TabIndex = 2;
      this.IconMenu.Text = "toolStrip1";
      // 
      // IM_StartClient
      // 
      this.IM_StartClient.Image = global::CalcExe.Properties.Resources.Debug;
      this.IM_StartClient.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.IM_StartClient.Name = "IM_StartClient";
      this.IM_StartClient.Size = new System.Drawing.Size(128, 22);
      this.IM_StartClient.Text = "Start client window";
      this.IM_StartClient.Click += new System.EventHandler(this.IM_StartClient_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // IM_UsedMemory
      // 
      this.IM_UsedMemory.Name = "IM_UsedMemory";
      this.IM_UsedMemory.Size = new System.Drawing.Size(111, 22);
      this.IM_UsedMemory.Text = "Used memory = 0 B";
      // 
      // IM_Refresh
      // 
      this.IM_Refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.IM_Refresh.Image = global::CalcExe.Properties.Resources.Refresh;
      this.IM_Refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.IM_Refresh.Name = "IM_Refresh";
      this.IM_Refresh.Size = new System.Drawing.Size(23, 22);
      this.IM_Refresh.Text = "toolStripButton1";
      this.IM_Refresh.Click += new System.EventHandler(this.IM_Refresh_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      // 
      // MainTimer
      // 
      this.MainTimer.Enabled = true;
      this.MainTimer.Interval = 1000;
      this.MainTimer.Tick += new System.EventHandler(this.MainTimer_Tick);
      // 
      // MainPanel
      // 
      this.MainPanel.AutoScroll = true;
      this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MainPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.MainPanel.Location = new System.Drawing.Point(0, 25);
      this.MainPanel.Name = "MainPanel";
      this.MainPanel.Size = new System.Drawing.Size(634, 237);
      this.MainPanel.TabIndex = 3;
      this.MainPanel.WrapContents = false;
      this.MainPanel.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.MainPanel_ControlRemoved);
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 25);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(634, 2);
      this.panel1.TabIndex = 0;
      // 
      // TCalcExe
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(634, 262);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.MainPanel);
      this.Controls.Add(this.IconMenu);
      this.MinimumSize = new System.Drawing.Size(650, 300);
      this.Name = "TCalcExe";
      this.Text = "CalcExe server";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TCalcExe_FormClosing);
      this.Shown += new System.EventHandler(this.TCalcExe_Shown);
      this.IconMenu.ResumeLayout(false);
      this.IconMenu.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.ToolStrip IconMenu;
    private System.Windows.Forms.ToolStripButton IM_StartClient;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripLabel IM_UsedMemory;
    private System.Windows.Forms.ToolStripButton IM_Refresh;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.Timer MainTimer;
    internal System.Windows.Forms.FlowLayoutPanel MainPanel;
    private System.Windows.Forms.Panel panel1;
  }
}
