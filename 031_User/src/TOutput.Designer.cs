namespace User
	{
	partial class TOutput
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TOutput));
			this.EQ = new ControlsLibrary.TOutputPanel();
			this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.CM_SaveAsImage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.CM_CopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.CM_EntirePreview = new System.Windows.Forms.ToolStripMenuItem();
			this.CM_CopyParagraphs = new System.Windows.Forms.ToolStripMenuItem();
			this.IconMenu = new System.Windows.Forms.ToolStrip();
			this.IM_Layout = new System.Windows.Forms.ToolStripLabel();
			this.IM_LayoutList = new ControlsLibrary.TLayoutCombo();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_Zoom = new System.Windows.Forms.ToolStripLabel();
			this.IM_ZoomList = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_PageLayout = new System.Windows.Forms.ToolStripButton();
			this.IM_ConceptLayout = new System.Windows.Forms.ToolStripButton();
			this.IM_FitPageWidth = new System.Windows.Forms.ToolStripButton();
			this.IM_FitPage = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.ContMenu.SuspendLayout();
			this.IconMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// EQ
			// 
			resources.ApplyResources(this.EQ, "EQ");
			this.EQ.BackColor = System.Drawing.Color.FromArgb(220, 228, 241);
			this.EQ.ContextMenuStrip = this.ContMenu;
			this.EQ.Name = "EQ";
			this.EQ.Pars = null;
			this.EQ.Paint += new System.Windows.Forms.PaintEventHandler(this.EQ_Paint);
			this.EQ.DoubleClick += new System.EventHandler(this.EQ_DoubleClick);
			this.EQ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EQ_MouseDown);
			// 
			// ContMenu
			// 
			this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CM_SaveAsImage,
				this.toolStripSeparator1,
				this.CM_CopyToClipboard});
			this.ContMenu.Name = "ContMenu";
			resources.ApplyResources(this.ContMenu, "ContMenu");
			// 
			// CM_SaveAsImage
			// 
			this.CM_SaveAsImage.Name = "CM_SaveAsImage";
			resources.ApplyResources(this.CM_SaveAsImage, "CM_SaveAsImage");
			this.CM_SaveAsImage.Click += new System.EventHandler(this.CM_SaveAsImage_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// CM_CopyToClipboard
			// 
			this.CM_CopyToClipboard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CM_EntirePreview,
				this.CM_CopyParagraphs});
			this.CM_CopyToClipboard.Name = "CM_CopyToClipboard";
			resources.ApplyResources(this.CM_CopyToClipboard, "CM_CopyToClipboard");
			// 
			// CM_EntirePreview
			// 
			this.CM_EntirePreview.Name = "CM_EntirePreview";
			resources.ApplyResources(this.CM_EntirePreview, "CM_EntirePreview");
			this.CM_EntirePreview.Click += new System.EventHandler(this.CM_EntirePreview_Click);
			// 
			// CM_CopyParagraphs
			// 
			this.CM_CopyParagraphs.Name = "CM_CopyParagraphs";
			resources.ApplyResources(this.CM_CopyParagraphs, "CM_CopyParagraphs");
			this.CM_CopyParagraphs.Click += new System.EventHandler(this.CM_CopyParagraphs_Click);
			// 
			// IconMenu
			// 
			this.IconMenu.BackColor = System.Drawing.Color.FromArgb(220, 228, 241);
			this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.IM_Layout,
				this.IM_LayoutList,
				this.toolStripSeparator3,
				this.IM_Zoom,
				this.IM_ZoomList,
				this.toolStripSeparator2,
				this.IM_PageLayout,
				this.IM_ConceptLayout,
				this.IM_FitPageWidth,
				this.IM_FitPage,
				this.toolStripSeparator4});
			resources.ApplyResources(this.IconMenu, "IconMenu");
			this.IconMenu.Name = "IconMenu";
			// 
			// IM_Layout
			// 
			this.IM_Layout.Name = "IM_Layout";
			resources.ApplyResources(this.IM_Layout, "IM_Layout");
			// 
			// IM_LayoutList
			// 
			this.IM_LayoutList.BackColor = System.Drawing.Color.White;
			this.IM_LayoutList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IM_LayoutList.Language = 0;
			this.IM_LayoutList.Layouts = null;
			this.IM_LayoutList.Name = "IM_LayoutList";
			this.IM_LayoutList.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.IM_LayoutList.SelectedLayout = -1;
			resources.ApplyResources(this.IM_LayoutList, "IM_LayoutList");
			this.IM_LayoutList.SelectedIndexChanged += new System.EventHandler(this.IM_LayoutList_SelectedIndexChanged);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.BackColor = System.Drawing.Color.White;
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// IM_Zoom
			// 
			this.IM_Zoom.BackColor = System.Drawing.Color.White;
			this.IM_Zoom.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.IM_Zoom.Name = "IM_Zoom";
			resources.ApplyResources(this.IM_Zoom, "IM_Zoom");
			// 
			// IM_ZoomList
			// 
			resources.ApplyResources(this.IM_ZoomList, "IM_ZoomList");
			this.IM_ZoomList.BackColor = System.Drawing.Color.White;
			this.IM_ZoomList.Items.AddRange(new object[] {
				resources.GetString("IM_ZoomList.Items"),
				resources.GetString("IM_ZoomList.Items1"),
				resources.GetString("IM_ZoomList.Items2"),
				resources.GetString("IM_ZoomList.Items3"),
				resources.GetString("IM_ZoomList.Items4"),
				resources.GetString("IM_ZoomList.Items5"),
				resources.GetString("IM_ZoomList.Items6"),
				resources.GetString("IM_ZoomList.Items7")});
			this.IM_ZoomList.Name = "IM_ZoomList";
			this.IM_ZoomList.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.IM_ZoomList.SelectedIndexChanged += new System.EventHandler(this.IM_Zoom_SelectedIndexChanged);
			this.IM_ZoomList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IM_Zoom_KeyDown);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// IM_PageLayout
			// 
			this.IM_PageLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.IM_PageLayout.Image = global::User.Properties.Resources.Page;
			resources.ApplyResources(this.IM_PageLayout, "IM_PageLayout");
			this.IM_PageLayout.Name = "IM_PageLayout";
			this.IM_PageLayout.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.IM_PageLayout.Click += new System.EventHandler(this.IM_PageLayout_Click);
			// 
			// IM_ConceptLayout
			// 
			this.IM_ConceptLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.IM_ConceptLayout.Image = global::User.Properties.Resources.Concept;
			resources.ApplyResources(this.IM_ConceptLayout, "IM_ConceptLayout");
			this.IM_ConceptLayout.Name = "IM_ConceptLayout";
			this.IM_ConceptLayout.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.IM_ConceptLayout.Click += new System.EventHandler(this.IM_ConceptLayout_Click);
			// 
			// IM_FitPageWidth
			// 
			this.IM_FitPageWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.IM_FitPageWidth.Image = global::User.Properties.Resources.FitPageWidth;
			resources.ApplyResources(this.IM_FitPageWidth, "IM_FitPageWidth");
			this.IM_FitPageWidth.Name = "IM_FitPageWidth";
			this.IM_FitPageWidth.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.IM_FitPageWidth.Click += new System.EventHandler(this.IM_FitPageWidth_Click);
			// 
			// IM_FitPage
			// 
			this.IM_FitPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.IM_FitPage.Image = global::User.Properties.Resources.FitPage;
			resources.ApplyResources(this.IM_FitPage, "IM_FitPage");
			this.IM_FitPage.Name = "IM_FitPage";
			this.IM_FitPage.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.IM_FitPage.Click += new System.EventHandler(this.IM_FitPage_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// SaveDialog
			// 
			resources.ApplyResources(this.SaveDialog, "SaveDialog");
			// 
			// TOutput
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.EQ);
			this.Controls.Add(this.IconMenu);
			this.Name = "TOutput";
			this.Load += new System.EventHandler(this.TOutput_Load);
			this.ContMenu.ResumeLayout(false);
			this.IconMenu.ResumeLayout(false);
			this.IconMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			}

		private ControlsLibrary.TOutputPanel EQ;
		private System.Windows.Forms.ContextMenuStrip ContMenu;
		private System.Windows.Forms.ToolStripMenuItem CM_SaveAsImage;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem CM_CopyToClipboard;
		private System.Windows.Forms.ToolStripMenuItem CM_EntirePreview;
		private System.Windows.Forms.ToolStripMenuItem CM_CopyParagraphs;
		private System.Windows.Forms.SaveFileDialog SaveDialog;
		private System.Windows.Forms.ToolStrip IconMenu;
		private System.Windows.Forms.ToolStripLabel IM_Layout;
		private ControlsLibrary.TLayoutCombo IM_LayoutList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripLabel IM_Zoom;
		private System.Windows.Forms.ToolStripComboBox IM_ZoomList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton IM_PageLayout;
		private System.Windows.Forms.ToolStripButton IM_ConceptLayout;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton IM_FitPage;
		private System.Windows.Forms.ToolStripButton IM_FitPageWidth;
		}
	}
