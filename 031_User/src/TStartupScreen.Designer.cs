namespace User
{
    partial class TStartupScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TStartupScreen));
            this.ListView = new System.Windows.Forms.ListView();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.WebBrowser = new System.Windows.Forms.WebBrowser();
            this.SplitCont = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).BeginInit();
            this.SplitCont.Panel1.SuspendLayout();
            this.SplitCont.Panel2.SuspendLayout();
            this.SplitCont.SuspendLayout();
            this.SuspendLayout();
            // 
            // ListView
            // 
            this.ListView.BackColor = System.Drawing.Color.FromArgb(220, 228, 241);
            this.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListView.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.ListView, "ListView");
            // The groups are made here: Mono reads no list view group from a resource.
            this.ListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            new System.Windows.Forms.ListViewGroup("Projects", "Projects"),
            new System.Windows.Forms.ListViewGroup("Forms", "Forms")});
            this.ListView.LargeImageList = this.Images;
            this.ListView.MultiSelect = false;
            this.ListView.Name = "ListView";
            this.ListView.OwnerDraw = true;
            this.ListView.ShowItemToolTips = true;
            this.ListView.SmallImageList = this.Images;
            this.ListView.TileSize = new System.Drawing.Size(1000, 28);
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Tile;
            this.ListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ListView_DrawItem);
            this.ListView.Click += new System.EventHandler(this.ListView_Click);
            this.ListView.MouseLeave += new System.EventHandler(this.ListView_MouseLeave);
            this.ListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseMove);
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "SDF-icon-greentick-S.ico");
            this.Images.Images.SetKeyName(1, "SDF-icon-red-S.ico");
            // 
            // WebBrowser
            // 
            resources.ApplyResources(this.WebBrowser, "WebBrowser");
            this.WebBrowser.Name = "WebBrowser";
            this.WebBrowser.ScriptErrorsSuppressed = true;
            // 
            // SplitCont
            // 
            this.SplitCont.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.SplitCont, "SplitCont");
            this.SplitCont.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitCont.Name = "SplitCont";
            this.SplitCont.Panel1.Controls.Add(this.ListView);
            this.SplitCont.Panel2.Controls.Add(this.WebBrowser);
            // 
            // TStartupScreen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SplitCont);
            this.Name = "TStartupScreen";
            this.SplitCont.Panel1.ResumeLayout(false);
            this.SplitCont.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).EndInit();
            this.SplitCont.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser WebBrowser;
        private System.Windows.Forms.ImageList Images;
        internal System.Windows.Forms.ListView ListView;
        private System.Windows.Forms.SplitContainer SplitCont;
    }
}
