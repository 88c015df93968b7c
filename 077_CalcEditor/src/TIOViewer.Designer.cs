namespace CalcEditor
{
    partial class TIOViewer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TIOViewer));
            this.Tree = new Equations4.TStructureViewer();
            this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CM_CopyPath = new System.Windows.Forms.ToolStripMenuItem();
            this.IM_Refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.L_Path = new System.Windows.Forms.Label();
            this.CHB_AutoRefresh = new System.Windows.Forms.CheckBox();
            this.ContMenu.SuspendLayout();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tree
            // 
            this.Tree.ContextMenuStrip = this.ContMenu;
            resources.ApplyResources(this.Tree, "Tree");
            this.Tree.Name = "Tree";
            this.Tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
            // 
            // ContMenu
            // 
            this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_CopyPath});
            this.ContMenu.Name = "ContMenu";
            resources.ApplyResources(this.ContMenu, "ContMenu");
            // 
            // CM_CopyPath
            // 
            this.CM_CopyPath.Name = "CM_CopyPath";
            resources.ApplyResources(this.CM_CopyPath, "CM_CopyPath");
            this.CM_CopyPath.Click += new System.EventHandler(this.CM_CopyPath_Click);
            // 
            // IM_Refresh
            // 
            this.IM_Refresh.Image = global::CalcEditor.Properties.Resources.Refresh1;
            resources.ApplyResources(this.IM_Refresh, "IM_Refresh");
            this.IM_Refresh.Name = "IM_Refresh";
            this.IM_Refresh.Click += new System.EventHandler(this.IM_Refresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Refresh,
            this.toolStripSeparator1});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // L_Path
            // 
            this.L_Path.AutoEllipsis = true;
            resources.ApplyResources(this.L_Path, "L_Path");
            this.L_Path.Name = "L_Path";
            // 
            // CHB_AutoRefresh
            // 
            resources.ApplyResources(this.CHB_AutoRefresh, "CHB_AutoRefresh");
            this.CHB_AutoRefresh.Checked = global::CalcEditor.Properties.Settings.Default.IOViewerAutoRefresh;
            this.CHB_AutoRefresh.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::CalcEditor.Properties.Settings.Default, "IOViewerAutoRefresh", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CHB_AutoRefresh.Name = "CHB_AutoRefresh";
            this.CHB_AutoRefresh.UseVisualStyleBackColor = true;
            // 
            // TIOViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tree);
            this.Controls.Add(this.L_Path);
            this.Controls.Add(this.CHB_AutoRefresh);
            this.Controls.Add(this.IconMenu);
            this.Name = "TIOViewer";
            this.ContMenu.ResumeLayout(false);
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Equations4.TStructureViewer Tree;
        private System.Windows.Forms.ContextMenuStrip ContMenu;
        private System.Windows.Forms.ToolStripMenuItem CM_CopyPath;
        private System.Windows.Forms.ToolStripButton IM_Refresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip IconMenu;
        private System.Windows.Forms.CheckBox CHB_AutoRefresh;
        private System.Windows.Forms.Label L_Path;
    }
}
