namespace CalcEditor
{
    partial class TUsedESAIDsViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUsedESAIDsViewer));
            this.TB = new System.Windows.Forms.TextBox();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_UpdateList = new System.Windows.Forms.ToolStripButton();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TB
            // 
            this.TB.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.TB, "TB");
            this.TB.Name = "TB";
            this.TB.ReadOnly = true;
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_UpdateList});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_UpdateList
            // 
            this.IM_UpdateList.Image = global::CalcEditor.Properties.Resources.Refresh1;
            resources.ApplyResources(this.IM_UpdateList, "IM_UpdateList");
            this.IM_UpdateList.Name = "IM_UpdateList";
            this.IM_UpdateList.Click += new System.EventHandler(this.IM_UpdateList_Click);
            // 
            // TUsedESAIDsViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TB);
            this.Controls.Add(this.IconMenu);
            this.Name = "TUsedESAIDsViewer";
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox TB;
        private System.Windows.Forms.ToolStrip IconMenu;
        private System.Windows.Forms.ToolStripButton IM_UpdateList;
    }
}
