/*
 * A modal dialog for editing a project's header and footer content in two editor controls, with
 * loading and saving of that content as XML. MyShow gives the HF header and footer content in the
 * settings to the Header and Footer editors. It sizes the window to the page canvas, blocks in
 * ShowDialog, and then purges empty objects from both editors. Loading and saving both work
 * through ProjectSettings, so MyShow must run before the toolbar buttons are used.
 */
namespace User
{
	using System;
	using System.Windows;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Text;
	using System.IO;
	using System.Xml;

	public class HeaderFooterForm : Form
	{
		private TProjectSettings ProjectSettings;
	
		public HeaderFooterForm()
		{
			InitializeComponent();
		}

		public bool MyShow(TProjectSettings _ProjectSettings)
		{
			ProjectSettings = _ProjectSettings;

			Header.MainPanel.Content = ProjectSettings.HF.HeaderContent;
			Footer.MainPanel.Content = ProjectSettings.HF.FooterContent;

			// The form is 25 pixels wider than the canvas, so a canvas 600 wide gives a form 625
			// wide. The minimum and maximum sizes then fix that width while the height can range
			// from 0 to 9999.
			this.Width = (int)ProjectSettings.PageSettings.CanvasSize.Width + 25;
			this.MinimumSize = new System.Drawing.Size(this.Width, 0);
			this.MaximumSize = new System.Drawing.Size(this.Width, 9999);

			ShowDialog();

			// This runs after the dialog closes however it was closed, and the method returns true
			// in every case.
			Header.PurgeEmptyObjects();
			Footer.PurgeEmptyObjects();

			return true;
		}

		private void IM_Open_Click(object sender, System.EventArgs e)
		{
			if (OpenDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				LoadFromFile(OpenDialog.FileName);
			}
		}

		private void IM_Save_Click(object sender, System.EventArgs e)
		{
			if (SaveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The extension is forced to .hf, so a name such as page.xml is saved as page.hf.
				SaveToFile(Path.ChangeExtension(SaveDialog.FileName, ".hf"));
			}
		}

		private void IM_Finish_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
		
		private void LoadFromFile(string FileName)
		{
			try
			{
				XmlDocument ProjectDoc = new XmlDocument();
				ProjectDoc.Load(FileName);

				// If the file is not well-formed XML, the XmlException branch reads it with
				// LoadFromFile_HF instead. A missing Root or HF element makes the indexer return
				// null, which throws and falls into the general handler.
				ProjectSettings.HF.LoadFromXML(ProjectDoc["Root"]["HF"]);

				Header.MainPanel.Content = ProjectSettings.HF.HeaderContent;
				Footer.MainPanel.Content = ProjectSettings.HF.FooterContent;

			}
			catch (XmlException)
			{
				ProjectSettings.HF.LoadFromFile_HF(FileName);

				Header.MainPanel.Content = ProjectSettings.HF.HeaderContent;
				Footer.MainPanel.Content = ProjectSettings.HF.FooterContent;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Both editors repaint on every path, including after an error.
			Header.MainPanel.RePaint();
			Footer.MainPanel.RePaint();
		}


		private void SaveToFile(string FileName)
		{
			try
			{
				XmlDocument ProjectDoc = new XmlDocument();
				// This builds the Root/HF layout that LoadFromFile reads back.
				XmlNode RootNode = ProjectDoc.AppendChild(ProjectDoc.CreateElement("Root")) as XmlNode;

				XmlNode HFNode = RootNode.AppendChild(ProjectDoc.CreateElement("HF"));

				ProjectSettings.HF.SaveToXML(HFNode);

				ProjectDoc.Save(FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeaderFooterForm));
			this.SplitCont = new System.Windows.Forms.SplitContainer();
			this.GB_Header = new System.Windows.Forms.GroupBox();
			this.Header = new THFEditor();
			this.GB_Footer = new System.Windows.Forms.GroupBox();
			this.Footer = new THFEditor();
			this.IconMenu = new System.Windows.Forms.ToolStrip();
			this.IM_Open = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_Save = new System.Windows.Forms.ToolStripButton();
			this.IM_Finish = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.SplitCont)).BeginInit();
			this.SplitCont.Panel1.SuspendLayout();
			this.SplitCont.Panel2.SuspendLayout();
			this.SplitCont.SuspendLayout();
			this.GB_Header.SuspendLayout();
			this.GB_Footer.SuspendLayout();
			this.IconMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// SplitCont
			// 
			resources.ApplyResources(this.SplitCont, "SplitCont");
			this.SplitCont.Name = "SplitCont";
			// 
			// SplitCont.Panel1
			// 
			this.SplitCont.Panel1.Controls.Add(this.GB_Header);
			// 
			// SplitCont.Panel2
			// 
			this.SplitCont.Panel2.Controls.Add(this.GB_Footer);
			// 
			// GB_Header
			// 
			this.GB_Header.Controls.Add(this.Header);
			resources.ApplyResources(this.GB_Header, "GB_Header");
			this.GB_Header.Name = "GB_Header";
			this.GB_Header.TabStop = false;
			// 
			// Header
			// 
			resources.ApplyResources(this.Header, "Header");
			this.Header.Name = "Header";
			// 
			// GB_Footer
			// 
			this.GB_Footer.Controls.Add(this.Footer);
			resources.ApplyResources(this.GB_Footer, "GB_Footer");
			this.GB_Footer.Name = "GB_Footer";
			this.GB_Footer.TabStop = false;
			// 
			// Footer
			// 
			resources.ApplyResources(this.Footer, "Footer");
			this.Footer.Name = "Footer";
			// 
			// IconMenu
			// 
			this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Open,
            this.toolStripSeparator2,
            this.IM_Save,
            this.IM_Finish,
            this.toolStripSeparator1,
            this.toolStripSeparator4});
			resources.ApplyResources(this.IconMenu, "IconMenu");
			this.IconMenu.Name = "IconMenu";
			// 
			// IM_Open
			// 
			resources.ApplyResources(this.IM_Open, "IM_Open");
			this.IM_Open.Name = "IM_Open";
			this.IM_Open.Click += new System.EventHandler(this.IM_Open_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// IM_Save
			// 
			resources.ApplyResources(this.IM_Save, "IM_Save");
			this.IM_Save.Name = "IM_Save";
			this.IM_Save.Click += new System.EventHandler(this.IM_Save_Click);
			// 
			// IM_Finish
			// 
			this.IM_Finish.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.IM_Finish.Image = global::User.Properties.Resources.OK;
			resources.ApplyResources(this.IM_Finish, "IM_Finish");
			this.IM_Finish.Name = "IM_Finish";
			this.IM_Finish.Click += new System.EventHandler(this.IM_Finish_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// OpenDialog
			// 
			resources.ApplyResources(this.OpenDialog, "OpenDialog");
			// 
			// SaveDialog
			// 
			this.SaveDialog.DefaultExt = "hf";
			resources.ApplyResources(this.SaveDialog, "SaveDialog");
			// 
			// HeaderFooterForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SplitCont);
			this.Controls.Add(this.IconMenu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "HeaderFooterForm";
			this.SplitCont.Panel1.ResumeLayout(false);
			this.SplitCont.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SplitCont)).EndInit();
			this.SplitCont.ResumeLayout(false);
			this.GB_Header.ResumeLayout(false);
			this.GB_Footer.ResumeLayout(false);
			this.IconMenu.ResumeLayout(false);
			this.IconMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private IContainer components;
		private GroupBox GB_Header;
		private GroupBox GB_Footer;
		private SplitContainer SplitCont;
		private ToolStrip IconMenu;
		private ToolStripButton IM_Open;
		private ToolStripButton IM_Save;
		private ToolStripButton IM_Finish;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator4;
		private OpenFileDialog OpenDialog;
		private SaveFileDialog SaveDialog;
		private THFEditor Header;
		private THFEditor Footer;
	}
}
