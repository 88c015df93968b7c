/*
 * The main window keeps a shared TUserProject and shows each of its calculations as a tab page
 * whose first control is a CalcControl. Menu, toolbar, drag-and-drop and closing events all end up
 * in NewForm, OpenProject, SaveProject, ClearTabs or CloseTab, which keep the tabs and the project
 * items in step. The constructor sets the UI culture before InitializeComponent so localized
 * resources apply, then reads command-line parameters that can open a .CLP project, add a .CLC
 * calculation or switch to a reduced interface. The FileName setter builds the window title from
 * FullGUI and the first tab, so those must already hold the right values when FileName is
 * assigned. On closing, the window offers to save, then stores the window bounds and recent-file
 * lists in Settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using Equations4;
using ControlsLibrary;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using Telerik.WinControls.UI;
using Tortetra.ALRILIX.Framework.Protection;
using User.Properties;

namespace User
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Created on the first print and reused by every later print.
		/// </summary>
		PrintForm PrintF;
		/// <summary>
		/// Built only when FullGUI is true after the command-line parameters are read; in reduced
		/// mode it stays null.
		/// </summary>
		TMenuTree MenuTree;

		/// <summary>
		/// "Untitled" means no file has been chosen yet: MM_Save_Click then goes through Save As,
		/// and MM_Open_Click skips its save prompt.
		/// </summary>
		public string FileName
		{
			set
			{
				_FileName = value;

				// Full mode shows the path; reduced mode also shows the first tab caption, for
				// example a tab "Beam" and file "C:\a.clp" give "...: Beam [C:\a.clp]"; with no
				// tabs only the version is shown.
				if (FullGUI) Text = "Tortetra Design Forms User " + Constants.ApplicationVersion + " [" + FileName + "]";
				else
					if (Tab.TabPages.Count > 0) Text = "Tortetra Design Forms User " + Constants.ApplicationVersion + ": " + Tab.TabPages[0].Text + " [" + FileName + "]";
					else Text = "Tortetra Design Forms User " + Constants.ApplicationVersion;
			}
			get { return _FileName; }
		}
		private string _FileName = "Untitled";

		/// <summary>
		/// FindCalculationDelimiter compares against this exact 16-byte sequence, and the array's
		/// length is the size of the window it reads at each position.
		/// </summary>
		byte[] CalculationDelimiter = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, };

		/// <summary>
		/// Switches between the full interface and the reduced one used for a single calculation.
		/// </summary>
		private bool FullGUI
		{
			set
			{
				_FullGUI = value;

				// In reduced mode the commands that create or pick calculations are hidden, so the
				// single loaded form stays the only one.
				MM_New.Visible = IM_LoadCalculation.Visible = MM_LoadCalculation.Visible = MM_Forms.Visible = MM_Groups.Visible = MM_FormPackageManager.Visible = MM_FormPackageManager2.Visible = value;
				Tab.HideTabs = !value;
				// Assigning the field back to the property runs the title logic again, so the
				// title switches format.
				FileName = _FileName;
			}
			get { return _FullGUI; }
		}
		private bool _FullGUI = true;
		/// <summary>
		/// Set to true just before a save attempt and cleared only by a successful SaveProject;
		/// callers check it afterwards to learn whether the save happened, which also covers a
		/// cancelled Save As dialog.
		/// </summary>
		private bool NeedSave = true;

		/// <summary>
		/// This one instance is shared with every CalcControl, the print, export and settings
		/// dialogs, and TTextBox.
		/// </summary>
		public TUserProject Project = new TUserProject();

		public MainForm()
		{
			// Only the templates folder is tested, although the message lists four folders;
			// start-up continues after the message.
			if (!Directory.Exists(Constants.TemplatesFolder))
				MessageBox.Show("Directories:\n'" + Constants.UserDataFolder + "'" +
					"\n'" + Constants.UserDataFolder + "Forms\\'" +
					"\n'" + Constants.PublicDataFolder + "'" +
					"\n'" + Constants.TemplatesFolder + "'\n not found.\n\nPlease reinstall DesignForms using installer." + "\n\n Contact Dormebex TORTETRA for further details.", "Reinstallation needed");

			// ApplicationSettingsBase.Upgrade pulls settings from an earlier installed version; if
			// it throws, the flag stays true and the upgrade is tried again at the next start.
			if (Settings.Default.CallUpgrade)
			{
				try
				{
					Settings.Default.Upgrade();
					Settings.Default.CallUpgrade = false;
				}
				catch { }
			}

			// Must come before InitializeComponent, because ApplyResources there loads strings for
			// the current UI culture.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.AppLangCode);

			InitializeComponent();

			MainMenu.Renderer = new TMenuRenderer { MenuBackColor1 = System.Drawing.Color.WhiteSmoke, MenuBackColor2 = MyColors.MenuBG, MenuBackGradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical };
			IconMenu.Renderer = new TMenuRenderer { MenuBackColor1 = MyColors.MenuBG, MenuBackColor2 = MyColors.MenuBG, MenuBackGradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical };
			ContMenu.Renderer = new TMenuRenderer();

			// Keeps the Groups drop-down open after an item is clicked, so several groups can be
			// toggled without reopening it.
			MM_Groups.DropDown.Closing += delegate(object sender, ToolStripDropDownClosingEventArgs e) { e.Cancel = e.CloseReason == ToolStripDropDownCloseReason.ItemClicked; };

			// The reference is captured once, so code that later replaces
			// Project.ProjectSettings.Properties would leave TTextBox pointing at the old object.
			TTextBox.ProjectProperties = Project.ProjectSettings.Properties;
			// Can only be set after InitializeComponent, because the setter reads Tab.
			FileName = "Untitled";

			// May set FullGUI to false, so it runs before the menu tree decides whether to build.
			ProcessCmdParams();

			if (FullGUI)
			{
				MenuTree = new TMenuTree();
				MenuTree.FillGroupsMenu(MM_Groups, MM_GroupItem_Click);
				MenuTree.FillFormsMenu(MM_Forms, FormMenuItem_Click);
			}

			StartupScreen.LoadMRUDs(this);
			LoadDefaults();
		}

		/// <summary>
		/// Handles three parameter keys. A file given under "InvParam" is opened as a project or
		/// added as a calculation, depending on its extension compared in upper case, and the early
		/// return then skips the other keys.
		/// </summary>
		private void ProcessCmdParams()
		{
			if (Program.Params.ContainsKey("InvParam"))
			{
				if (File.Exists(Program.Params["InvParam"]) && Path.GetExtension(Program.Params["InvParam"]).ToUpper() == ".CLP") { OpenProject(Program.Params["InvParam"]); return; }
				if (File.Exists(Program.Params["InvParam"]) && Path.GetExtension(Program.Params["InvParam"]).ToUpper() == ".CLC") { NewForm("Untitled", Program.Params["InvParam"]); return; }
			}

			//DesignForms Applications
			if (Program.Params.ContainsKey("REDUCEDGUI"))
			{
				try
				{
					// The tab name is read from the calculation header in the three-letter Windows
					// language name of the UI culture, for example "ENU" for en-US.
					NewForm(new Equations4.THeader(Program.Params["REDUCEDGUI"]).GetCalcName(Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName), Program.Params["REDUCEDGUI"]);
					// If reading the header throws, the catch below falls back to the full
					// interface.
					FullGUI = false;
				}
				catch { FullGUI = true; }
				RefreshOutputs();
			}

			//Tortetra Engineer interface
			if (Program.Params.ContainsKey("ER_EDIT"))
			{
				try
				{
					// Loads an exchange file; its root may hold CLP, Directory, CLCs and
					// ReducedGUI nodes.
					EngReport.LoadIO(Program.Params["ER_EDIT"]);

					// With no project path given, a new GUID-named .CLP path is made in Directory
					// and only assigned to FileName. Nothing is written yet, but the first Save
					// then goes to that path without a dialog.
					if (EngReport.Root["CLP"] == null || string.IsNullOrEmpty(EngReport.Root["CLP"].InnerText))
					{
						if (!Directory.Exists(EngReport.Root["Directory"].InnerText)) Directory.CreateDirectory(EngReport.Root["Directory"].InnerText);
						if (EngReport.Root["CLP"] == null) CF.AddNode(EngReport.Root, "CLP", null);
						EngReport.Root["CLP"].InnerText = EngReport.Root["Directory"].InnerText + "\\" + Guid.NewGuid().ToString() + ".CLP";
						FileName = EngReport.Root["CLP"].InnerText;
					}
					else
					{
						OpenProject(EngReport.Root["CLP"].InnerText);
						EngReport.SetLanguage(Project, false);
					}

					if (EngReport.Root["CLCs"] != null)
					{
						// Each child node of CLCs holds a calculation file path, added as its own
						// tab.
						foreach (System.Xml.XmlNode Node in EngReport.Root["CLCs"].ChildNodes)
							NewForm("Untitled", Node.InnerText);
					}

					// The reduced interface is honoured only when the project holds at most one
					// item.
					if (Project.Count <= 1 && EngReport.Root["ReducedGUI"] != null) FullGUI = !Convert.ToBoolean(EngReport.Root["ReducedGUI"].InnerText);
				}
				catch (Exception e)
				{
					// A failure is recorded in the exchange data with exit code 99, and the window
					// stays open.
					EngReport.SaveError(e);
					EngReport.SetExitCode(99);
				}
			}
		}

		/// <summary>
		/// Restores the saved bounds and clamps the position into view. A saved Top of 3000 on a
		/// 1080-pixel-high virtual screen becomes 100, and -20 becomes 0; width and height are used
		/// as stored.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			int Top = Settings.Default.MainForm_Top;
			if (Top > SystemInformation.VirtualScreen.Height) Top = 100;
			this.Top = Math.Max(0, Top);

			int Left = Settings.Default.MainForm_Left;
			if (Left > SystemInformation.VirtualScreen.Width) Left = 100;
			this.Left = Math.Max(0, Left);

			this.Width = Settings.Default.MainForm_Width;
			this.Height = Settings.Default.MainForm_Height;
			if (Settings.Default.MainForm_Maximised) WindowState = FormWindowState.Maximized;
			// Exceptions while loading the default project settings are ignored, leaving the
			// current settings in place.
			if (File.Exists(SF.DefaultProjectSettingsFile))
			{
				try { Project.ProjectSettings.LoadFromXML(SF.DefaultProjectSettingsFile, false); }
				catch { }
			}
		}

		/// <summary>
		/// The save prompt appears only while tabs exist; with an exchange file loaded a different
		/// prompt text is used.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (Tab.TabPages.Count > 0)
			{
				DialogResult DR = MessageBox.Show(EngReport.IOExists ? SM.Get("MainForm_SaveProjectFromER") : SM.Get("MainForm_SaveProjectPrompt") + " \"" + FileName + "\" ?",
					SM.Get("MainForm_AppEndCaption"), MessageBoxButtons.YesNoCancel);
				if (DR == DialogResult.Yes)
				{
					// Records the current path in the exchange data before saving, so the caller
					// gets back the file actually written.
					if (EngReport.IOExists) EngReport.Root["CLP"].InnerText = FileName;
					NeedSave = true;
					MM_Save_Click(sender, e);

					// NeedSave still true means the save failed or Save As was cancelled, so
					// closing is stopped.
					if (NeedSave) { e.Cancel = true; return; }
					else if (EngReport.IOExists) { EngReport.GenerateMFs(Project); EngReport.SaveIO(); }
				}

				// Declining to save while an exchange file is loaded ends the process with exit
				// code 1.
				if (DR == DialogResult.No && EngReport.IOExists) Environment.ExitCode = 1;

				if (DR == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}

			Settings.Default.MainForm_Maximised = WindowState == FormWindowState.Maximized;

			// Bounds are stored only when the window is not maximized, so the next start restores
			// the normal size.
			if (WindowState != FormWindowState.Maximized)
			{
				Settings.Default.MainForm_Left = Left;
				Settings.Default.MainForm_Top = Top;
				Settings.Default.MainForm_Width = Width;
				Settings.Default.MainForm_Height = Height;
			}

			// Each recent list is stored as one string with "|||" between entries.
			if (StartupScreen.CLPs != null) Settings.Default.MRUDs = string.Join("|||", StartupScreen.CLPs);
			if (StartupScreen.CLCs != null) Settings.Default.MRFs = string.Join("|||", StartupScreen.CLCs);

			Settings.Default.Save();

			if (FullGUI && MenuTree != null) MenuTree.SaveToXML();

			DeleteTempFolders();
			DeleteTempFolders();
		}

		#region Main Menu

		/// <summary>
		/// Yes saves first and stops if the save did not complete; No discards the open work;
		/// Cancel leaves everything unchanged.
		/// </summary>
		private void MM_New_Click(object sender, EventArgs e)
		{
			if (Tab.TabPages.Count > 0)
			{
				DialogResult DR = MessageBox.Show(SM.Get("MainForm_SaveProjectPrompt") + " \"" + FileName + "\" ?", SM.Get("MainFormSaveProjectCaption"), MessageBoxButtons.YesNoCancel);
				if (DR == DialogResult.Yes) { NeedSave = true; MM_Save_Click(sender, e); if (NeedSave) return; }
				if (DR == DialogResult.Cancel) return;
			}

			ClearTabs();
			FileName = "Untitled";

			UpdateMenu();
			// Reloads the stored default settings into the now empty project.
			LoadDefaults();
		}

		private void MM_Open_Click(object sender, EventArgs e)
		{
			// An unsaved "Untitled" project is replaced without a prompt.
			if (Tab.TabPages.Count > 0 && FileName != "Untitled")
			{
				DialogResult DR = MessageBox.Show(SM.Get("MainForm_SaveProjectPrompt") + " \"" + FileName + "\" ?", SM.Get("MainFormSaveProjectCaption"), MessageBoxButtons.YesNoCancel);
				if (DR == DialogResult.Yes) { NeedSave = true; MM_Save_Click(sender, e); if (NeedSave) return; }
				if (DR == DialogResult.Cancel) return;
			}

			OpenDialog.Filter = SM.Get("FileFilterCLP");
			OpenDialog.FilterIndex = 1;
			OpenDialog.Multiselect = false;

			if (OpenDialog.ShowDialog() == DialogResult.OK)
				OpenProject(OpenDialog.FileName);
		}

		private void MM_Save_Click(object sender, EventArgs e)
		{
			if (FileName != "Untitled") SaveProject(FileName);
			else MM_SaveAs_Click(sender, e);
		}

		/// <summary>
		/// FileName is assigned before saving, so the title shows the new path even if SaveProject
		/// then fails.
		/// </summary>
		private void MM_SaveAs_Click(object sender, EventArgs e)
		{
			SaveDialog.Title = SM.Get("SaveDialog_SaveAs");
			SaveDialog.Filter = SM.Get("FileFilterCLP");
			SaveDialog.FilterIndex = 1;
			SaveDialog.DefaultExt = "clp";
			SaveDialog.FileName = Path.GetFileNameWithoutExtension(FileName);

			if (SaveDialog.ShowDialog() == DialogResult.OK)
			{
				FileName = SaveDialog.FileName;
				// Appends the extension when missing, for example "calc" becomes "calc.CLP", while
				// "a.clp" is kept as is.
				if (Path.GetExtension(FileName).ToUpper() != ".CLP") FileName += ".CLP";
				SaveProject(FileName);
			}
		}

		private void MM_Export_Click(object sender, EventArgs e)
		{
			// A click on the body of the export split button just opens its drop-down.
			IM_Export.ShowDropDown();
		}

		private void MM_ExportImages_Click(object sender, EventArgs e)
		{
			new TExportForm().MyShow(GetCCList());
		}

		private void MM_ExportToDOC_Click(object sender, EventArgs e)
		{
			SaveDialog.Title = SM.Get("SaveDialog_ExportAs");
			SaveDialog.Filter = SM.Get("FileFilterDOC");
			SaveDialog.FilterIndex = 1;
			SaveDialog.DefaultExt = "docx";
			SaveDialog.FileName = Path.GetFileNameWithoutExtension(FileName);

			if (SaveDialog.ShowDialog() == DialogResult.OK)
			{
				GetCCList();
				Export.ExportToDOCX(SaveDialog.FileName, Project);
			}
		}

		private void MM_Print_Click(object sender, EventArgs e)
		{
			if (PrintF == null) PrintF = new PrintForm();
			PrintF.MyShow(Project);
		}

		/// <summary>
		/// The clicked item becomes the default item of the project settings split button.
		/// </summary>
		internal void MM_SetHF_Click(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem) IM_ProjectProperties.DefaultItem = (sender as ToolStripMenuItem);
			HeaderFooterForm f = new HeaderFooterForm();
			// Outputs are refreshed only when the dialog reports a change.
			if (f.MyShow(Project.ProjectSettings)) RefreshOutputs();
		}

		private void MM_SetProjectProperties_Click(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem) IM_ProjectProperties.DefaultItem = (sender as ToolStripMenuItem);
			TProjectPropertiesForm f = new TProjectPropertiesForm();
			if (f.MyShow(Project.ProjectSettings.Properties)) RefreshOutputs();
		}

		private void MM_PageSetup_Click(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem) IM_ProjectProperties.DefaultItem = (sender as ToolStripMenuItem);
			new TPageSetupDialog().MyShow(Project.ProjectSettings);
		}

		private void MM_SaveProjectSettingsAsDefault_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(User.Strings.Messages.SaveProjectPropsAsDefault, "",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Project.ProjectSettings.SaveToXML(SF.DefaultProjectSettingsFile, true);
			}
		}

		private void MM_Exit_Click(object sender, EventArgs e)
		{
			// Application.Exit raises FormClosing, so the save prompt still runs and can cancel
			// the exit.
			Application.Exit();
		}

		/// <summary>
		/// The loop variable hides the FileName property; each selected file becomes a tab
		/// captioned by its file name without extension.
		/// </summary>
		private void MM_LoadCalculation_Click(object sender, EventArgs e)
		{
			OpenDialog.Filter = SM.Get("FileFilterCLC");
			OpenDialog.FilterIndex = 1;
			OpenDialog.Multiselect = true;
			if (OpenDialog.ShowDialog() == DialogResult.OK)
				foreach (string FileName in OpenDialog.FileNames)
					NewForm(Path.GetFileNameWithoutExtension(FileName), FileName);
		}

		private void MM_ViewOutput_Click(object sender, EventArgs e)
		{
			// The View commands act on the CalcControl held as the first control of the selected
			// tab.
			if (Tab.SelectedTab != null) (Tab.SelectedTab.Controls[0] as CalcControl).AddOutput(true).RefreshPreview();
		}

		private void MM_ViewAnnotation_Click(object sender, EventArgs e)
		{
			if (Tab.SelectedTab != null) (Tab.SelectedTab.Controls[0] as CalcControl).ShowAnnotation();
		}
		
		private void MM_ViewContent_Click(object sender, EventArgs e)
		{
			if (Tab.SelectedTab != null) (Tab.SelectedTab.Controls[0] as CalcControl).ShowContent();
		}
		private void MM_SaveLayout_Click(object sender, EventArgs e)
		{
			if (Tab.SelectedTab != null) (Tab.SelectedTab.Controls[0] as CalcControl).SaveLayout(null);
		}

		private void MM_ModulesInfo_Click(object sender, EventArgs e)
		{
			new TDownloadInfo().MyShow();
		}

		private void MM_Options_Click(object sender, EventArgs e)
		{
			new TSettingsForm().MyShow();
		}

		private void MM_OnlineHelp_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(User.Strings.Messages.User_HelpAddress);
		}

		private void MM_Homepage_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("https://www.designforms.example/en/software/product-selection/design-forms");
		}

		private void MM_About_Click(object sender, EventArgs e)
		{
			new TAboutForm("DesignForms User").ShowDialog();
		}

		#endregion

		/// <summary>
		/// Both menus are rebuilt only when the editor reports a change.
		/// </summary>
		private void MM_FormPackageManager_Click(object sender, EventArgs e)
		{
			TMenuEditor MenuEditor = new TMenuEditor(MenuTree);
			if (MenuEditor.MyShow())
			{
				MenuTree.FillGroupsMenu(MM_Groups, MM_GroupItem_Click);
				MenuTree.FillFormsMenu(MM_Forms, FormMenuItem_Click);
			}
		}

		#region Context Menu

		/// <summary>
		/// Only the tab caption changes; the project item keeps its own caption.
		/// </summary>
		private void CM_RenameTab_Click(object sender, EventArgs e)
		{
			if (Tab.SelectedTab != null)
			{
				InputBox f = new InputBox(null);
				string S = Tab.SelectedTab.Text;
				if (f.MyShow(SM.Get("CCRenameCalculation"), SM.Get("CCRenameCalculation"), ref S)) Tab.SelectedTab.Text = S;
			}
		}

		private void CM_Delete_Click(object sender, EventArgs e)
		{
			CloseTab(Tab.SelectedTab);
		}

		#endregion

		#region tab events

		/// <summary>
		/// Fires when a page is added to the tab control, so menu states follow every NewForm and
		/// OpenProject.
		/// </summary>
		private void Tab_ControlAdded(object sender, ControlEventArgs e)
		{
			UpdateMenu();
		}

		private void Tab_TabClosing(ClosePageEventArgs e)
		{
			CloseTab(e.Page);
		}

		/// <summary>
		/// After confirmation the project item is removed before the page is disposed; a null page,
		/// such as no selected tab, is ignored.
		/// </summary>
		private void CloseTab(TabPage Page)
		{
			if (Page != null && MessageBox.Show(SM.Get("CCDeleteCalculationPrompt") + " " + Page.Text + " ?", SM.Get("CCDeleteCalculationCaption"), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				Project.Remove((Page.Controls[0] as CalcControl).ProjectItem);
				Page.Dispose();
				UpdateMenu();
			}
		}

		private void RefreshOutputs()
		{
			foreach (object I in Tab.TabPages) (((TabPage)I).Controls[0] as CalcControl).RefreshOutputs();
		}

		#endregion

		#region DragDrop

		/// <summary>
		/// Only .CLC files are added; other dropped files are ignored, although DragOver accepts
		/// any file drop.
		/// </summary>
		private void App_DragDrop(object sender, DragEventArgs e)
		{
			foreach (string FileName in e.Data.GetData(DataFormats.FileDrop) as string[])
				if (Path.GetExtension(FileName).ToUpper() == ".CLC") NewForm(Path.GetFileNameWithoutExtension(FileName), FileName);
		}

		private void App_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
				e.Effect = DragDropEffects.All;
			else
				e.Effect = DragDropEffects.None;
		}

		#endregion

		#region support

		private void UpdateMenu()
		{
			// A single page that is disposing does not count, because this runs while the last tab
			// is being closed; reduced mode always counts as open.
			bool APPLICATION_OPEN = Tab.TabPages.Count > 1 || (Tab.TabPages.Count == 1 && !Tab.TabPages[0].Disposing) || !FullGUI;
			MM_New.Enabled = MM_Save.Enabled = MM_SaveAs.Enabled = MM_Print.Enabled = APPLICATION_OPEN;

			IM_Save.Enabled = IM_Print.Enabled = APPLICATION_OPEN;

			MM_ViewOutput.Enabled = MM_ViewAnnotation.Enabled = MM_ViewContent.Enabled = MM_SaveLayout.Enabled = APPLICATION_OPEN;

			eLicence licence;
			licence = Tortetra.ALRILIX.Framework.Protection.DefenderBind.Licence;
			// Export also requires a full licence.
			MM_Export.Enabled = APPLICATION_OPEN && licence == eLicence.Full;

			IM_Export.Enabled = APPLICATION_OPEN && licence == eLicence.Full;

			// The startup screen shows only when no tab exists.
			StartupScreen.Visible = Tab.TabPages.Count == 0;
		}

		/// <summary>
		/// Toggles the Active flag of the group stored in the item's Tag, then rebuilds the Forms
		/// menu.
		/// </summary>
		private void MM_GroupItem_Click(object sender, EventArgs e)
		{
			((sender as ToolStripMenuItem).Tag as TNode).Active = !((sender as ToolStripMenuItem).Tag as TNode).Active;
			MenuTree.FillFormsMenu(MM_Forms, FormMenuItem_Click);
		}

		private void FormMenuItem_Click(object sender, EventArgs e)
		{
			// The menu item's Text gives the form name and its ToolTipText the source file path.
			NewForm((sender as ToolStripMenuItem).Text, (sender as ToolStripMenuItem).ToolTipText);
		}

		private void ClearTabs()
		{
			// Disposing a page takes it out of TabPages, so index 0 is always the next page and
			// the loop ends when the collection is empty.
			while (Tab.TabPages.Count > 0)
			{
				if (Tab.TabPages[0].Controls.Count > 0) (Tab.TabPages[0].Controls[0] as CalcControl).Dispose();
				Tab.TabPages[0].Dispose();
			}

			Project.Clear();
		}

		/// <summary>
		/// The item joins the project before its tab is built; any exception is shown with the form
		/// name instead of being thrown.
		/// </summary>
		public void NewForm(string FormName, string SourceFile)
		{
			try
			{
				TProjectItem P = new TProjectItem(Project, SourceFile);
				Project.Add(P);
				TabPage TP = new TabPage { Text = P.Caption };
				TP.Controls.Add(new CalcControl(Project, P));
				Tab.TabPages.Add(TP);
				// Selects the newly added last tab.
				Tab.SelectedIndex = Tab.TabPages.Count - 1;
				StartupScreen.Add_CLC(SourceFile);
				TP.Focus();
			}
			catch (Exception Ex)
			{
				MessageBox.Show(SM.Get("CC_Error") + " \"" + FormName + "\"\n\n" + SM.Get("CalcEditor_ErrorDescription") + ": " + Ex.Message);
			}
			GC.Collect();
		}

		public void OpenProject(string Name)
		{
			try
			{
				// Clears first so the tabs and the project start empty together before loading.
				ClearTabs();
				Project.OpenProject(Name);
				foreach (TProjectItem PI in Project)
				{
					TabPage TP = new TabPage { Text = PI.Caption };
					TP.Controls.Add(new CalcControl(Project, PI));
					Tab.TabPages.Add(TP);
				}
				StartupScreen.Add_CLP(Name);
				// Set only after every tab is built. A failed open resets the name to "Untitled".
				FileName = Name;
			}
			catch (Exception Ex)
			{
				// After a failure both the tabs and the project are cleared again, so no
				// half-loaded project remains.
				ClearTabs();
				FileName = "Untitled";
				UpdateMenu();
				MessageBox.Show(SM.Get("MainForm_ProjectOpenError") + " \"" + Name + "\"\n" + SM.Get("CalcEditor_ErrorDescription") + ": " + Ex.Message);
			}
		}

		public void SaveProject(string Name)
		{
			try
			{
				// The CalcControls are passed in tab order.
				Project.SaveProject(Name, GetCCList());
				// The recent-project list is updated only when no exchange file is loaded.
				if (!EngReport.IOExists) StartupScreen.Add_CLP(Name);
				NeedSave = false;
			}
			catch (Exception e)
			{
				MessageBox.Show(SM.Get("MainForm_ProjectSaveError") + " \"" + Name + "\"\n" + SM.Get("CalcEditor_ErrorDescription") + ": " + e.Message);
			}
		}

		private void LoadDefaults()
		{
			try
			{
				if (File.Exists(SF.DefaultProjectSettingsFile))
					Project.ProjectSettings.LoadFromXML(SF.DefaultProjectSettingsFile, false);
			}
			catch { }
		}

		private void DeleteTempFolders()
		{
			try
			{
				//delete temp folders only if no DF instance found
				if (Process.GetProcesses().Where(P => P.ProcessName.Contains("DesignForms_User")).ToArray().Length == 1)
				{
					DirectoryInfo TmpFolder = new DirectoryInfo(Path.GetTempPath());
					// Each temporary folder starting with "SDF_Project_" is deleted on its own, so
					// one locked folder does not stop the others.
					foreach (DirectoryInfo D in TmpFolder.GetDirectories().Where(di => di.Name.StartsWith("SDF_Project_")))
						try { Directory.Delete(D.FullName, true); } catch { }
				}
			}
			catch { }
		}

		/// <summary>
		/// Scans forward one byte at a time until the delimiter is found, leaving the stream just
		/// past it. Starting at offset 0 with the delimiter at offset 5, reads at 0 to 4 fail, the
		/// read at 5 matches, and the position ends at 21. If no match is found, the loop stops
		/// once P reaches the stream length.
		/// </summary>
		private void FindCalculationDelimiter(BinaryReader BR)
		{
			long P = BR.BaseStream.Position;

			for (byte[] B = BR.ReadBytes(CalculationDelimiter.Length);
				P < BR.BaseStream.Length && !B.SequenceEqual(CalculationDelimiter);
				B = BR.ReadBytes(CalculationDelimiter.Length))
			{
				P++;
				BR.BaseStream.Position = P;
			}
		}

		private List<CalcControl> GetCCList()
		{
			// Expects every page's first control to be a CalcControl; the list follows tab order.
			return Tab.TabPages.Cast<TabPage>().Select(TP => TP.Controls[0] as CalcControl).ToList();
		}

		public void UpdateRecentCLPs()
		{
			// Rebuilds the whole submenu; each item keeps its full path in ToolTipText, and the
			// click handler opens that path.
			MM_Recent.DropDownItems.Clear();
			foreach (string CLP in StartupScreen.CLPs)
			{
				ToolStripMenuItem Item = new ToolStripMenuItem { Text = Path.GetFileName(CLP), ToolTipText = CLP };
				Item.Click += delegate(object sender, EventArgs e)
				{
					OpenProject((sender as ToolStripMenuItem).ToolTipText);
				};
				MM_Recent.DropDownItems.Add(Item);
			}
		}


		#endregion support

		private void MM_OpenNORDEVANDialg_Click(object sender, EventArgs e)
		{
			System.Xml.XmlDocument XD = new System.Xml.XmlDocument();
			OpenFileDialog OFD = new OpenFileDialog { Filter = "CLC|*.CLC" };
			if (OFD.ShowDialog() == DialogResult.OK)
				new TSENDialog(OFD.FileName).OpenDialog(XD, eDialog.MemberData);
		}

		private void MM_GetMemory_Click(object sender, EventArgs e)
		{
			// GetTotalMemory(true) runs a collection before measuring, and the format groups the
			// byte count in threes with spaces.
			MessageBox.Show(GC.GetTotalMemory(true).ToString("### ### ### ###"));
		}
		
	}
}
