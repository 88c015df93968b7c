/*
 * Hosts one calculation of a user project as a docking workspace that holds the project item's
 * dialog, one or more output views, and, when asked for, an annotation window and a content tree.
 * The constructor sets the languages and restores the dock layout from the item's setup XML, or
 * builds a default layout. It then runs a first calculation, blocking until it finishes, and runs
 * the dialog's update script. Afterwards, dialog events drive the control: input changes refresh
 * the outputs on a background task, language changes are applied to every part, and bookmark
 * requests scroll the outputs. SaveToCLP writes the item and then saves the layout and the
 * per-output settings to a sibling .Layout file.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ControlsLibrary;
using Equations4;
using System.Threading.Tasks;
using Telerik.WinControls.UI.Docking;
using System.Xml;

namespace User
{
	public class CalcControl : UserControl
	{
		public TUserProject Project;
		public TProjectItem ProjectItem;

		private TAnnotation _Annotation = null;
		private TContent _Content = null;
		/// <summary>
		/// Output views in creation order. The first entry is the main output, because it was
		/// created while the list was empty. Its window cannot be closed, and ShowContent and
		/// ShowAnnotation dock next to it.
		/// </summary>
		internal List<TOutput> Outputs = new List<TOutput>();

		private System.ComponentModel.IContainer components;
		private ContextMenuStrip ContMenu;
		private ToolStripMenuItem CM_Delete;
		private ToolStripMenuItem CM_RenameTab;
		private ToolStripSeparator toolStripSeparator1;
		private DocumentContainer documentContainer1;
		private RadDock DP;

		public string Caption
		{
			get { return ProjectItem.Caption; }
			// Writes the new caption to the project item and to the hosting tab page in one
			// statement. Parent must be a TabPage; otherwise the cast gives null and setting Text
			// throws.
			set { ProjectItem.Caption = (Parent as TabPage).Text = value; }
		}
		internal TAnnotation Annotation
		{
			get
			{
				// Created lazily, so the annotation window exists only once it is shown or named
				// in a restored layout.
				if (_Annotation == null)
				{
					// Create new Annotation window
					_Annotation = new TAnnotation(ProjectItem.MasterCLC);
				}
				return _Annotation;
			}
		}
		internal TContent Content
		{
			get
			{
				// Created lazily on first access by ShowContent or by a restored layout;
				// RefreshOutputs checks _Content directly so that it never creates one.
				if (_Content == null)
				{
					// Create new Content window
					_Content = new TContent(this);
				}
				return _Content;
			}
		}
		public CalcControl(TUserProject _Project, TProjectItem _ProjectItem)
		{
			InitializeComponent();
			Dock = DockStyle.Fill;
			Project = _Project;
			ProjectItem = _ProjectItem;
			ProjectItem.Dialog.UpdateLanguages();
			ProjectItem.Dialog.FillValueSetCombo();
			// The dialog language comes from the form language setting, converted to a culture and
			// then to its three-letter Windows name to find an index in the master calculation's
			// language list.
			SetLanguage(ProjectItem.MasterCLC.GetLanguageIndex(CF.GetCulture_Ietf(Properties.Settings.Default.FormLangCode).ThreeLetterWindowsLanguageName));
			// The layout must be restored before UpdateIO and the first calculation, because
			// InitDockLayout creates the TOutput instances and subscribes to the dialog events.
			InitDockLayout(ProjectItem.SetupDoc);
			ProjectItem.Dialog.UpdateIO();
			// Calculate project for the first time
			Task.WaitAll(Task.Factory.StartNew(() => ProjectItem.MasterCLC.Calculate(0)));
			ProjectItem.Dialog.RunUpdateScript();
		}

		/// <summary>
		/// Restores the RadDock layout stored as text in Root/TelerikLayout and gives each saved
		/// window content by its name: TUserDialog1 gets the dialog, TOutput1 and any other
		/// TOutput-prefixed name get a new output, and TAnnotation1 and TContent1 get the lazy
		/// windows. With no stored layout, or on any exception such as an unknown window name, a
		/// main output is docked and the dialog is docked left at width 500. The handlers are then
		/// attached and called once, so the language and outputs match the current state.
		/// </summary>
		private void InitDockLayout(TSetupXml SetupXml)
		{
			try
			{
				if (SetupXml["Root"]["TelerikLayout"] != null)
				{
					StringReader sr = new StringReader(SetupXml["Root"]["TelerikLayout"].InnerText);
					DP.LoadFromXml(sr);
					foreach (HostWindow win in DP.DockWindows)
					{
						switch (win.Name)
						{
							case "TUserDialog1":
								win.LoadContent(ProjectItem.Dialog);
								win.ToolCaptionButtons = ToolStripCaptionButtons.None;
								win.Text = User.Strings.Messages.Dialog;
								break;
							case "TOutput1":
								// Dock is false because the window already exists in the loaded
								// layout, so AddOutput only creates and registers the output.
								win.LoadContent(AddOutput(false));
								win.ToolCaptionButtons = ToolStripCaptionButtons.None;
								win.DocumentButtons = DocumentStripButtons.None;
								break;
							case "TAnnotation1":
								win.LoadContent(Annotation);
								break;
							case "TContent1":
								win.LoadContent(Content);
								break;
							default:
								if (win.Name.StartsWith("TOutput"))
								{
									win.LoadContent(AddOutput(false));
								}
								else
								{
									throw new Exception("Unknown component type: '" + win.Name + "' !");
								}
								break;
						}
					}
				}
				else
				{
					AddOutput(true);
					HostWindow dialogHost = DP.DockControl(ProjectItem.Dialog, DockPosition.Left);
					dialogHost.Text = User.Strings.Messages.Dialog;
					dialogHost.TabStrip.SizeInfo.AbsoluteSize = new Size(500, dialogHost.TabStrip.SizeInfo.AbsoluteSize.Height);
					dialogHost.ToolCaptionButtons = ToolStripCaptionButtons.None;
				}
				XmlNode OutputSettings = SetupXml.SelectSingleNode("/Root/Settings/Outputs");
				if (OutputSettings != null)
				{
					// Settings are matched to outputs by position, up to the shorter count. For
					// example, with 3 saved entries and 2 outputs only entries 0 and 1 are loaded;
					// index 0 gets the main caption.
					for (int i = 0; i < Math.Min(OutputSettings.ChildNodes.Count, Outputs.Count); i++)
					{
						Outputs[i].LoadFromXml(OutputSettings.ChildNodes[i]);
						Outputs[i].Parent.Text = (i == 0) ? SM.Get("OutputText_Main") : SM.Get("OutputText_Next");
					}
				}
					
			}
			catch
			{
				AddOutput(true);
				HostWindow dialogHost = DP.DockControl(ProjectItem.Dialog, DockPosition.Left);
				dialogHost.TabStrip.SizeInfo.AbsoluteSize = new Size(500, dialogHost.TabStrip.SizeInfo.AbsoluteSize.Height);
				dialogHost.ToolCaptionButtons = ToolStripCaptionButtons.None;
			}
			ProjectItem.Dialog.InputChanged += Dialog_InputChanged;
			ProjectItem.Dialog.DialogEvent += Dialog_DialogEvent;
			ProjectItem.Dialog.LanguageChanged += Dialog_LanguageChanged;
			Dialog_LanguageChanged(this, new LanguageChangedEventArgs(ProjectItem.Language, ProjectItem.LangCode));
			Dialog_InputChanged(this, null);
		}

		/// <summary>
		/// Replaces Root/TelerikLayout with the current dock layout as XML text, and replaces
		/// Root/Settings with a new Outputs node filled by each output in list order, which is the
		/// order InitDockLayout reads them back. Then it saves the whole setup document to
		/// SetupFilename.
		/// </summary>
		public void SaveLayout(string SetupFilename)
		{
			StringWriter sw = new StringWriter();
			DP.SaveToXml(sw);
			if (ProjectItem.SetupDoc["Root"]["TelerikLayout"] == null)
			{
				ProjectItem.SetupDoc["Root"].AppendChild(ProjectItem.SetupDoc.CreateElement("TelerikLayout"));
			}
			else
			{
				ProjectItem.SetupDoc["Root"]["TelerikLayout"].RemoveAll();
			}
			ProjectItem.SetupDoc["Root"]["TelerikLayout"].InnerText = sw.ToString();
			if (ProjectItem.SetupDoc["Root"]["Settings"] == null)
			{
				ProjectItem.SetupDoc["Root"].AppendChild(ProjectItem.SetupDoc.CreateElement("Settings"));
			}
			else
			{
				ProjectItem.SetupDoc["Root"]["Settings"].RemoveAll();
			}
			XmlNode OutputSettings = ProjectItem.SetupDoc["Root"]["Settings"].AppendChild(ProjectItem.SetupDoc.CreateElement("Outputs"));
			foreach (TOutput Output in Outputs)
			{
				Output.SaveToXml(OutputSettings);
			}
			ProjectItem.SetupDoc.Save(SetupFilename);
		}

		/// <summary>
		/// The first output ever added becomes the main one. When Dock is true, the output is
		/// docked into the default document tab strip. The main window loses its caption and
		/// document buttons and gets the main caption; later windows get the next-output caption.
		/// </summary>
		public TOutput AddOutput(bool Dock)
		{
			TOutput NewOut = new TOutput(this, Outputs.Count == 0);
			Outputs.Add(NewOut);
			if (Dock)
			{
				HostWindow NewWindow = DP.DockControl(NewOut, DP.GetDefaultDocumentTabStrip(true), DockPosition.Fill);
				if (Outputs.Count == 1)
				{
					NewWindow.ToolCaptionButtons = ToolStripCaptionButtons.None;
					NewWindow.DocumentButtons = DocumentStripButtons.None;
					NewWindow.Text = User.Strings.Messages.OutputText_Main;
				}
				else
				{
					NewWindow.Text = User.Strings.Messages.OutputText_Next;
				}
			}
			return NewOut;
		}

		public void SetLanguage(int LangIndex)
		{
			// The output language passed to the dialog comes from the application language setting
			// and does not depend on LangIndex.
			int OutputLang = ProjectItem.MasterCLC.GetLanguageIndex(CF.GetCulture_Ietf(User.Properties.Settings.Default.AppLangCode).ThreeLetterWindowsLanguageName);
			ProjectItem.Language = LangIndex;
			ProjectItem.Dialog.SetLanguage(LangIndex, OutputLang);
			foreach (TOutput Output in Outputs)
			{
				Output.SetLanguage(LangIndex);
			}
			// Only an annotation that already exists is updated; ShowAnnotation sets the language
			// again when it shows the window.
			if (_Annotation != null)
			{
				_Annotation.SetLanguage(LangIndex);
			}
		}

		#region Context Menu

		private void CM_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels this control's own context menu while the dock's context menu is on screen,
			// so the two menus are not shown together.
			e.Cancel = DP.GetService<ContextMenuService>().IsMenuDisplayed;
		}

		private void CM_RenameTab_Click(object sender, EventArgs e)
		{
			InputBox ib = new InputBox((Regex)null);
			string Description = Parent.Text;
			if (ib.MyShow(SM.Get("CCRenameCalculation"), SM.Get("CCRenameCalculation"), ref Description))
			{
				(Parent as TabPage).Text = ProjectItem.Caption = Description;
			}
		}

		private void CM_Delete_Click(object sender, EventArgs e)
		{
			// On confirmation, removes the item from the project and disposes the hosting tab
			// page, which disposes its child controls including this one.
			if (MessageBox.Show(SM.Get("CCDeleteCalculationPrompt") + " " + Parent.Text + " ?", SM.Get("CCDeleteCalculationCaption"), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				Project.Remove(ProjectItem);
				Parent.Dispose();
			}
		}
		#endregion

		private void ShowControl(UserControl C, UserControl ParentComponent, DockPosition Position)
		{
			// A control that already has a host window is brought back: an auto-hidden window is
			// docked again, then activated. Otherwise the control is docked at Position against
			// the tab strip two levels above ParentComponent, with null passed when
			// ParentComponent or its parent is missing.
			if (C.Parent is HostWindow)
			{
				if ((C.Parent as HostWindow).DockState == DockState.AutoHide)
				{
					(C.Parent as HostWindow).DockState = DockState.Docked;
				}
				DP.ActivateWindow(C.Parent as DockWindow);
			}
			else
			{
				DockTabStrip Strip = null;
				if ((ParentComponent != null) && (ParentComponent.Parent != null))
				{
					Strip = ParentComponent.Parent.Parent as DockTabStrip;
				}
				DP.DockControl(C, Strip, Position);
			}
		}

		public void ShowContent()
		{
			ShowControl(Content, Outputs[0], DockPosition.Right);
			Content.UpdateTree();
		}

		public void ShowAnnotation()
		{
			Annotation.SetLanguage(ProjectItem.Language);
			ShowControl(Annotation, Outputs[0], DockPosition.Fill);
		}

		private void Dialog_InputChanged(object sender, EventArgs e)
		{
			RefreshOutputs();
		}

		private void Dialog_DialogEvent(object sender, DialogEventArgs e)
		{
			if (e.EventType == eEventType.OpenRTF)
			{
				// e.Data must be an object array whose first item is a bookmark name. Unknown
				// names are ignored; a known name scrolls every output to the stored bookmark
				// position.
				if (ProjectItem.MasterCLC.Context.Bookmarks.ContainsKey((string)((object[])e.Data)[0]))
				{
					foreach (TOutput Output in Outputs)
					{
						Output.ScrollTo(ProjectItem.MasterCLC.Context.Bookmarks[(string)((object[])e.Data)[0]]);
					}
				}
			}
		}

		private void Dialog_LanguageChanged(object sender, LanguageChangedEventArgs e)
		{
			// SetLanguage stores the index in ProjectItem.Language, so an event that repeats the
			// current index does nothing.
			if (e.LangIndex != ProjectItem.Language)
			{
				SetLanguage(e.LangIndex);
			}
		}

		public void SaveToCLP(string Filename, TSaveContext SaveContext)
		{
			ProjectItem.SaveToCLP(Filename, SaveContext);
			// The layout file sits next to the project file with the extension replaced; for
			// example, calc.clp becomes calc.Layout.
			SaveLayout(Path.ChangeExtension(Filename, ".Layout"));
		}

		/// <summary>
		/// Runs on a background task, so the caller returns at once. Outputs refresh in list order,
		/// and when RefreshPreview returns false the remaining outputs are skipped. After the main
		/// output refreshes, the dialog content and any existing content tree are updated.
		/// </summary>
		public void RefreshOutputs()
		{
			Task.Factory.StartNew(() =>
			{
				foreach (TOutput Output in Outputs)
				{
					if (!Output.RefreshPreview()) return;
					if (Output.IsMain)
					{
						ProjectItem.Dialog.UpdateContent();
						if (_Content != null)
							Content.UpdateTree();
					}
				}
			});
		}

		/// <summary>
		/// Closing the main output's window is cancelled. Closing any other output's window removes
		/// that output from Outputs, so it is no longer refreshed, renamed or saved.
		/// </summary>
		private void DP_DockWindowClosing(object sender, DockWindowCancelEventArgs e)
		{
			HostWindow Window = e.NewWindow as HostWindow;
			if (Window != null)
			{
				if (Window.Controls[0] == Outputs[0])
				{
					e.Cancel = true;
				}
				else
				{
					if (Window.Controls[0] is TOutput)
					{
						Outputs.Remove(Window.Controls[0] as TOutput);
					}
				}
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcControl));
			this.ContMenu = new ContextMenuStrip(this.components);
			this.CM_RenameTab = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.CM_Delete = new ToolStripMenuItem();
			this.DP = new RadDock();
			this.documentContainer1 = new DocumentContainer();
			this.ContMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
			this.SuspendLayout();
			// 
			// ContMenu
			// 
			this.ContMenu.Items.AddRange(new ToolStripItem[] {
				this.CM_RenameTab,
				this.toolStripSeparator1,
				this.CM_Delete});
			this.ContMenu.Name = "ContMenu";
			resources.ApplyResources(this.ContMenu, "ContMenu");
			this.ContMenu.Opening += new System.ComponentModel.CancelEventHandler(this.CM_Opening);
			// 
			// CM_RenameTab
			// 
			this.CM_RenameTab.Name = "CM_RenameTab";
			resources.ApplyResources(this.CM_RenameTab, "CM_RenameTab");
			this.CM_RenameTab.Click += new EventHandler(this.CM_RenameTab_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// CM_Delete
			// 
			this.CM_Delete.Name = "CM_Delete";
			resources.ApplyResources(this.CM_Delete, "CM_Delete");
			this.CM_Delete.Click += new EventHandler(this.CM_Delete_Click);
			// 
			// DP
			// 
			this.DP.BackColor = SystemColors.ControlLightLight;
			this.DP.Controls.Add(this.documentContainer1);
			resources.ApplyResources(this.DP, "DP");
			this.DP.DocumentTabsAlignment = Telerik.WinControls.UI.TabStripAlignment.Bottom;
			this.DP.IsCleanUpTarget = true;
			this.DP.MainDocumentContainer = this.documentContainer1;
			this.DP.Name = "DP";
			this.DP.RootElement.AccessibleDescription = resources.GetString("DP.RootElement.AccessibleDescription");
			this.DP.RootElement.AccessibleName = resources.GetString("DP.RootElement.AccessibleName");
			this.DP.RootElement.Alignment = ((ContentAlignment)(resources.GetObject("DP.RootElement.Alignment")));
			this.DP.RootElement.AngleTransform = ((float)(resources.GetObject("DP.RootElement.AngleTransform")));
			this.DP.RootElement.ControlBounds = new Rectangle(0, 0, 200, 200);
			this.DP.RootElement.FlipText = ((bool)(resources.GetObject("DP.RootElement.FlipText")));
			this.DP.RootElement.Margin = ((Padding)(resources.GetObject("DP.RootElement.Margin")));
			this.DP.RootElement.MinSize = new Size(0, 0);
			this.DP.RootElement.Text = resources.GetString("DP.RootElement.Text");
			this.DP.RootElement.TextOrientation = ((Orientation)(resources.GetObject("DP.RootElement.TextOrientation")));
			this.DP.SplitterWidth = 2;
			this.DP.TabStop = false;
			this.DP.DockWindowClosing += new DockWindowCancelEventHandler(this.DP_DockWindowClosing);
			// 
			// documentContainer1
			// 
			this.documentContainer1.BackColor = SystemColors.ControlLightLight;
			this.documentContainer1.Name = "documentContainer1";
			this.documentContainer1.RootElement.AccessibleDescription = resources.GetString("documentContainer1.RootElement.AccessibleDescription");
			this.documentContainer1.RootElement.AccessibleName = resources.GetString("documentContainer1.RootElement.AccessibleName");
			this.documentContainer1.RootElement.ControlBounds = new Rectangle(0, 0, 200, 200);
			this.documentContainer1.RootElement.MinSize = new Size(25, 25);
			this.documentContainer1.SizeInfo.SizeMode = SplitPanelSizeMode.Fill;
			this.documentContainer1.SplitterWidth = 2;
			// 
			// CalcControl
			// 
			this.ContextMenuStrip = this.ContMenu;
			this.Controls.Add(this.DP);
			this.Name = "CalcControl";
			resources.ApplyResources(this, "$this");
			this.ContMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
