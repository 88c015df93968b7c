namespace User
{
	partial class MainForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_New = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Open = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Recent = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.MM_Save = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_Print = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Export = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_ExportToDOC = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_ExportImages = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.projectSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_SetProjectProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_SetHeaderFooter = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_SetPageSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_SaveProjectSettingsAsDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Forms = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_LoadCalculation = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Splitter1 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_Groups = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_FormPackageManager = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_View = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_ViewOutput = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_ViewAnnotation = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_ViewContent = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_SaveLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Tools = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_ModulesInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_FormPackageManager2 = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Splitter2 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_Options = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Help = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_OnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_Homepage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.MM_About = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_Debug = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_OpenNORDEVANDialg = new System.Windows.Forms.ToolStripMenuItem();
			this.MM_GetMemory = new System.Windows.Forms.ToolStripMenuItem();
			this.ContMenu = new System.Windows.Forms.ContextMenuStrip();
			this.CM_RenameTab = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.CM_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.IconMenu = new System.Windows.Forms.ToolStrip();
			this.IM_LoadCalculation = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_Open = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_Save = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_ProjectProperties = new System.Windows.Forms.ToolStripSplitButton();
			this.IM_SetProjectAttributes = new System.Windows.Forms.ToolStripMenuItem();
			this.IM_SetPageSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.IM_SetHeaderFooter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_SaveProjectSettingsAsDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_Print = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.IM_Export = new System.Windows.Forms.ToolStripSplitButton();
			this.IM_ExportToDOC = new System.Windows.Forms.ToolStripMenuItem();
			this.IM_ExportImages = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.FolderDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.Tab = new ControlsLibrary.TExtTabControl();
			this.StartupScreen = new TStartupScreen();
			this.MainMenu.SuspendLayout();
			this.ContMenu.SuspendLayout();
			this.IconMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.BackColor = System.Drawing.SystemColors.Menu;
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.MM_Forms,
			this.MM_Groups,
			this.MM_View,
			this.MM_Tools,
			this.MM_Help,
			this.MM_Debug});
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// fileToolStripMenuItem
			// 
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_New,
			this.MM_Open,
			this.MM_Recent,
			this.toolStripSeparator,
			this.MM_Save,
			this.MM_SaveAs,
			this.toolStripMenuItem2,
			this.MM_Print,
			this.MM_Export,
			this.toolStripSeparator6,
			this.projectSettingsToolStripMenuItem,
			this.toolStripSeparator1,
			this.MM_Exit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			// 
			// MM_New
			// 
			resources.ApplyResources(this.MM_New, "MM_New");
			this.MM_New.Name = "MM_New";
			this.MM_New.Click += new System.EventHandler(this.MM_New_Click);
			// 
			// MM_Open
			// 
			resources.ApplyResources(this.MM_Open, "MM_Open");
			this.MM_Open.Image = global::User.Properties.Resources.Open;
			this.MM_Open.Name = "MM_Open";
			this.MM_Open.Click += new System.EventHandler(this.MM_Open_Click);
			// 
			// MM_Recent
			// 
			resources.ApplyResources(this.MM_Recent, "MM_Recent");
			this.MM_Recent.Name = "MM_Recent";
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
			// 
			// MM_Save
			// 
			resources.ApplyResources(this.MM_Save, "MM_Save");
			this.MM_Save.Image = global::User.Properties.Resources.Save;
			this.MM_Save.Name = "MM_Save";
			this.MM_Save.Click += new System.EventHandler(this.MM_Save_Click);
			// 
			// MM_SaveAs
			// 
			resources.ApplyResources(this.MM_SaveAs, "MM_SaveAs");
			this.MM_SaveAs.Name = "MM_SaveAs";
			this.MM_SaveAs.Click += new System.EventHandler(this.MM_SaveAs_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// MM_Print
			// 
			resources.ApplyResources(this.MM_Print, "MM_Print");
			this.MM_Print.Name = "MM_Print";
			this.MM_Print.Click += new System.EventHandler(this.MM_Print_Click);
			// 
			// MM_Export
			// 
			resources.ApplyResources(this.MM_Export, "MM_Export");
			this.MM_Export.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_ExportToDOC,
			this.MM_ExportImages});
			this.MM_Export.Image = global::User.Properties.Resources.Export1;
			this.MM_Export.Name = "MM_Export";
			// 
			// MM_ExportToDOC
			// 
			this.MM_ExportToDOC.Image = global::User.Properties.Resources.Word;
			this.MM_ExportToDOC.Name = "MM_ExportToDOC";
			resources.ApplyResources(this.MM_ExportToDOC, "MM_ExportToDOC");
			this.MM_ExportToDOC.Click += new System.EventHandler(this.MM_ExportToDOC_Click);
			// 
			// MM_ExportImages
			// 
			this.MM_ExportImages.Image = global::User.Properties.Resources.Image;
			resources.ApplyResources(this.MM_ExportImages, "MM_ExportImages");
			this.MM_ExportImages.Name = "MM_ExportImages";
			this.MM_ExportImages.Click += new System.EventHandler(this.MM_ExportImages_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// projectSettingsToolStripMenuItem
			// 
			this.projectSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_SetProjectProperties,
			this.MM_SetHeaderFooter,
			this.MM_SetPageSettings,
			this.toolStripMenuItem4,
			this.MM_SaveProjectSettingsAsDefault});
			this.projectSettingsToolStripMenuItem.Image = global::User.Properties.Resources.SetHF;
			this.projectSettingsToolStripMenuItem.Name = "projectSettingsToolStripMenuItem";
			resources.ApplyResources(this.projectSettingsToolStripMenuItem, "projectSettingsToolStripMenuItem");
			// 
			// MM_SetProjectProperties
			// 
			this.MM_SetProjectProperties.Image = global::User.Properties.Resources.OptionsHS;
			this.MM_SetProjectProperties.Name = "MM_SetProjectProperties";
			resources.ApplyResources(this.MM_SetProjectProperties, "MM_SetProjectProperties");
			this.MM_SetProjectProperties.Click += new System.EventHandler(this.MM_SetProjectProperties_Click);
			// 
			// MM_SetHeaderFooter
			// 
			this.MM_SetHeaderFooter.Image = global::User.Properties.Resources.SetHF;
			this.MM_SetHeaderFooter.Name = "MM_SetHeaderFooter";
			resources.ApplyResources(this.MM_SetHeaderFooter, "MM_SetHeaderFooter");
			this.MM_SetHeaderFooter.Click += new System.EventHandler(this.MM_SetHF_Click);
			// 
			// MM_SetPageSettings
			// 
			this.MM_SetPageSettings.Image = global::User.Properties.Resources.FitPage;
			this.MM_SetPageSettings.Name = "MM_SetPageSettings";
			resources.ApplyResources(this.MM_SetPageSettings, "MM_SetPageSettings");
			this.MM_SetPageSettings.Click += new System.EventHandler(this.MM_PageSetup_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			// 
			// MM_SaveProjectSettingsAsDefault
			// 
			this.MM_SaveProjectSettingsAsDefault.Name = "MM_SaveProjectSettingsAsDefault";
			resources.ApplyResources(this.MM_SaveProjectSettingsAsDefault, "MM_SaveProjectSettingsAsDefault");
			this.MM_SaveProjectSettingsAsDefault.Click += new System.EventHandler(this.MM_SaveProjectSettingsAsDefault_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// MM_Exit
			// 
			resources.ApplyResources(this.MM_Exit, "MM_Exit");
			this.MM_Exit.Name = "MM_Exit";
			this.MM_Exit.Click += new System.EventHandler(this.MM_Exit_Click);
			// 
			// MM_Forms
			// 
			this.MM_Forms.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_LoadCalculation,
			this.MM_Splitter1});
			this.MM_Forms.Name = "MM_Forms";
			resources.ApplyResources(this.MM_Forms, "MM_Forms");
			// 
			// MM_LoadCalculation
			// 
			this.MM_LoadCalculation.Name = "MM_LoadCalculation";
			resources.ApplyResources(this.MM_LoadCalculation, "MM_LoadCalculation");
			this.MM_LoadCalculation.Click += new System.EventHandler(this.MM_LoadCalculation_Click);
			// 
			// MM_Splitter1
			// 
			this.MM_Splitter1.Name = "MM_Splitter1";
			resources.ApplyResources(this.MM_Splitter1, "MM_Splitter1");
			// 
			// MM_Groups
			// 
			this.MM_Groups.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.MM_Groups.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowLeft;
			this.MM_Groups.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_FormPackageManager,
			this.toolStripSeparator7});
			this.MM_Groups.Name = "MM_Groups";
			resources.ApplyResources(this.MM_Groups, "MM_Groups");
			// 
			// MM_FormPackageManager
			// 
			this.MM_FormPackageManager.Name = "MM_FormPackageManager";
			resources.ApplyResources(this.MM_FormPackageManager, "MM_FormPackageManager");
			this.MM_FormPackageManager.Click += new System.EventHandler(this.MM_FormPackageManager_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// MM_View
			// 
			this.MM_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_ViewOutput,
			this.MM_ViewAnnotation,
			this.MM_ViewContent,
			this.toolStripSeparator10,
			this.MM_SaveLayout});
			this.MM_View.Name = "MM_View";
			resources.ApplyResources(this.MM_View, "MM_View");
			// 
			// MM_ViewOutput
			// 
			resources.ApplyResources(this.MM_ViewOutput, "MM_ViewOutput");
			this.MM_ViewOutput.Name = "MM_ViewOutput";
			this.MM_ViewOutput.Click += new System.EventHandler(this.MM_ViewOutput_Click);
			// 
			// MM_ViewAnnotation
			// 
			resources.ApplyResources(this.MM_ViewAnnotation, "MM_ViewAnnotation");
			this.MM_ViewAnnotation.Name = "MM_ViewAnnotation";
			this.MM_ViewAnnotation.Click += new System.EventHandler(this.MM_ViewAnnotation_Click);
			// 
			// MM_ViewContent
			// 
			resources.ApplyResources(this.MM_ViewContent, "MM_ViewContent");
			this.MM_ViewContent.Name = "MM_ViewContent";
			this.MM_ViewContent.Click += new System.EventHandler(this.MM_ViewContent_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// MM_SaveLayout
			// 
			resources.ApplyResources(this.MM_SaveLayout, "MM_SaveLayout");
			this.MM_SaveLayout.Name = "MM_SaveLayout";
			this.MM_SaveLayout.Click += new System.EventHandler(this.MM_SaveLayout_Click);
			// 
			// MM_Tools
			// 
			this.MM_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_ModulesInfo,
			this.MM_FormPackageManager2,
			this.MM_Splitter2,
			this.MM_Options});
			this.MM_Tools.Name = "MM_Tools";
			resources.ApplyResources(this.MM_Tools, "MM_Tools");
			// 
			// MM_ModulesInfo
			// 
			this.MM_ModulesInfo.Name = "MM_ModulesInfo";
			resources.ApplyResources(this.MM_ModulesInfo, "MM_ModulesInfo");
			this.MM_ModulesInfo.Click += new System.EventHandler(this.MM_ModulesInfo_Click);
			// 
			// MM_FormPackageManager2
			// 
			this.MM_FormPackageManager2.Name = "MM_FormPackageManager2";
			resources.ApplyResources(this.MM_FormPackageManager2, "MM_FormPackageManager2");
			this.MM_FormPackageManager2.Click += new System.EventHandler(this.MM_FormPackageManager_Click);
			// 
			// MM_Splitter2
			// 
			this.MM_Splitter2.Name = "MM_Splitter2";
			resources.ApplyResources(this.MM_Splitter2, "MM_Splitter2");
			// 
			// MM_Options
			// 
			this.MM_Options.Image = global::User.Properties.Resources.OptionsHS;
			this.MM_Options.Name = "MM_Options";
			resources.ApplyResources(this.MM_Options, "MM_Options");
			this.MM_Options.Click += new System.EventHandler(this.MM_Options_Click);
			// 
			// MM_Help
			// 
			this.MM_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_OnlineHelp,
			this.toolStripMenuItem3,
			this.MM_Homepage,
			this.toolStripMenuItem1,
			this.MM_About});
			this.MM_Help.Name = "MM_Help";
			resources.ApplyResources(this.MM_Help, "MM_Help");
			// 
			// MM_OnlineHelp
			// 
			this.MM_OnlineHelp.Image = global::User.Properties.Resources.Help;
			this.MM_OnlineHelp.Name = "MM_OnlineHelp";
			resources.ApplyResources(this.MM_OnlineHelp, "MM_OnlineHelp");
			this.MM_OnlineHelp.Click += new System.EventHandler(this.MM_OnlineHelp_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			// 
			// MM_Homepage
			// 
			this.MM_Homepage.Name = "MM_Homepage";
			resources.ApplyResources(this.MM_Homepage, "MM_Homepage");
			this.MM_Homepage.Click += new System.EventHandler(this.MM_Homepage_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// MM_About
			// 
			this.MM_About.Name = "MM_About";
			resources.ApplyResources(this.MM_About, "MM_About");
			this.MM_About.Click += new System.EventHandler(this.MM_About_Click);
			// 
			// MM_Debug
			// 
			this.MM_Debug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MM_OpenNORDEVANDialg,
			this.MM_GetMemory});
			this.MM_Debug.Name = "MM_Debug";
			resources.ApplyResources(this.MM_Debug, "MM_Debug");
			// 
			// MM_OpenNORDEVANDialg
			// 
			this.MM_OpenNORDEVANDialg.Name = "MM_OpenNORDEVANDialg";
			resources.ApplyResources(this.MM_OpenNORDEVANDialg, "MM_OpenNORDEVANDialg");
			this.MM_OpenNORDEVANDialg.Click += new System.EventHandler(this.MM_OpenNORDEVANDialg_Click);
			// 
			// MM_GetMemory
			// 
			this.MM_GetMemory.Name = "MM_GetMemory";
			resources.ApplyResources(this.MM_GetMemory, "MM_GetMemory");
			this.MM_GetMemory.Click += new System.EventHandler(this.MM_GetMemory_Click);
			// 
			// ContMenu
			// 
			this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.CM_RenameTab,
			this.toolStripSeparator8,
			this.CM_Delete});
			this.ContMenu.Name = "ContMenu";
			resources.ApplyResources(this.ContMenu, "ContMenu");
			// 
			// CM_RenameTab
			// 
			this.CM_RenameTab.Name = "CM_RenameTab";
			resources.ApplyResources(this.CM_RenameTab, "CM_RenameTab");
			this.CM_RenameTab.Click += new System.EventHandler(this.CM_RenameTab_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// CM_Delete
			// 
			this.CM_Delete.Name = "CM_Delete";
			resources.ApplyResources(this.CM_Delete, "CM_Delete");
			this.CM_Delete.Click += new System.EventHandler(this.CM_Delete_Click);
			// 
			// IconMenu
			// 
			this.IconMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(241)))));
			this.IconMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.IM_LoadCalculation,
			this.toolStripSeparator4,
			this.IM_Open,
			this.toolStripSeparator3,
			this.IM_Save,
			this.toolStripSeparator2,
			this.IM_ProjectProperties,
			this.toolStripSeparator11,
			this.IM_Print,
			this.toolStripSeparator5,
			this.IM_Export});
			resources.ApplyResources(this.IconMenu, "IconMenu");
			this.IconMenu.Name = "IconMenu";
			this.IconMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// IM_LoadCalculation
			// 
			this.IM_LoadCalculation.Image = global::User.Properties.Resources.@add;
			this.IM_LoadCalculation.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.IM_LoadCalculation.Name = "IM_LoadCalculation";
			resources.ApplyResources(this.IM_LoadCalculation, "IM_LoadCalculation");
			this.IM_LoadCalculation.Click += new System.EventHandler(this.MM_LoadCalculation_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// IM_Open
			// 
			this.IM_Open.Image = global::User.Properties.Resources.Open;
			resources.ApplyResources(this.IM_Open, "IM_Open");
			this.IM_Open.Name = "IM_Open";
			this.IM_Open.Click += new System.EventHandler(this.MM_Open_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// IM_Save
			// 
			resources.ApplyResources(this.IM_Save, "IM_Save");
			this.IM_Save.Image = global::User.Properties.Resources.Save;
			this.IM_Save.Name = "IM_Save";
			this.IM_Save.Click += new System.EventHandler(this.MM_Save_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// IM_ProjectProperties
			// 
			this.IM_ProjectProperties.DefaultItem = this.IM_SetProjectAttributes;
			this.IM_ProjectProperties.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.IM_SetProjectAttributes,
			this.IM_SetPageSettings,
			this.IM_SetHeaderFooter,
			this.toolStripMenuItem5,
			this.IM_SaveProjectSettingsAsDefault});
			this.IM_ProjectProperties.Image = global::User.Properties.Resources.SetHF;
			resources.ApplyResources(this.IM_ProjectProperties, "IM_ProjectProperties");
			this.IM_ProjectProperties.Name = "IM_ProjectProperties";
			// 
			// IM_SetProjectAttributes
			// 
			this.IM_SetProjectAttributes.Image = global::User.Properties.Resources.OptionsHS;
			this.IM_SetProjectAttributes.Name = "IM_SetProjectAttributes";
			resources.ApplyResources(this.IM_SetProjectAttributes, "IM_SetProjectAttributes");
			this.IM_SetProjectAttributes.Click += new System.EventHandler(this.MM_SetProjectProperties_Click);
			// 
			// IM_SetPageSettings
			// 
			this.IM_SetPageSettings.Image = global::User.Properties.Resources.FitPage;
			this.IM_SetPageSettings.Name = "IM_SetPageSettings";
			resources.ApplyResources(this.IM_SetPageSettings, "IM_SetPageSettings");
			this.IM_SetPageSettings.Click += new System.EventHandler(this.MM_PageSetup_Click);
			// 
			// IM_SetHeaderFooter
			// 
			this.IM_SetHeaderFooter.Image = global::User.Properties.Resources.SetHF;
			this.IM_SetHeaderFooter.Name = "IM_SetHeaderFooter";
			resources.ApplyResources(this.IM_SetHeaderFooter, "IM_SetHeaderFooter");
			this.IM_SetHeaderFooter.Click += new System.EventHandler(this.MM_SetHF_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			// 
			// IM_SaveProjectSettingsAsDefault
			// 
			this.IM_SaveProjectSettingsAsDefault.Name = "IM_SaveProjectSettingsAsDefault";
			resources.ApplyResources(this.IM_SaveProjectSettingsAsDefault, "IM_SaveProjectSettingsAsDefault");
			this.IM_SaveProjectSettingsAsDefault.Click += new System.EventHandler(this.MM_SaveProjectSettingsAsDefault_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			// 
			// IM_Print
			// 
			resources.ApplyResources(this.IM_Print, "IM_Print");
			this.IM_Print.Image = global::User.Properties.Resources.Print1;
			this.IM_Print.Name = "IM_Print";
			this.IM_Print.Click += new System.EventHandler(this.MM_Print_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// IM_Export
			// 
			this.IM_Export.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.IM_ExportToDOC,
			this.IM_ExportImages});
			resources.ApplyResources(this.IM_Export, "IM_Export");
			this.IM_Export.Image = global::User.Properties.Resources.Export1;
			this.IM_Export.Name = "IM_Export";
			this.IM_Export.Click += new System.EventHandler(this.MM_Export_Click);
			// 
			// IM_ExportToDOC
			// 
			this.IM_ExportToDOC.Image = global::User.Properties.Resources.Word;
			this.IM_ExportToDOC.Name = "IM_ExportToDOC";
			resources.ApplyResources(this.IM_ExportToDOC, "IM_ExportToDOC");
			this.IM_ExportToDOC.Click += new System.EventHandler(this.MM_ExportToDOC_Click);
			// 
			// IM_ExportImages
			// 
			this.IM_ExportImages.Image = global::User.Properties.Resources.Image;
			this.IM_ExportImages.Name = "IM_ExportImages";
			resources.ApplyResources(this.IM_ExportImages, "IM_ExportImages");
			this.IM_ExportImages.Click += new System.EventHandler(this.MM_ExportImages_Click);
			// 
			// OpenDialog
			// 
			this.OpenDialog.DefaultExt = "clp";
			resources.ApplyResources(this.OpenDialog, "OpenDialog");
			// 
			// SaveDialog
			// 
			this.SaveDialog.DefaultExt = "clp";
			resources.ApplyResources(this.SaveDialog, "SaveDialog");
			// 
			// FolderDialog
			// 
			resources.ApplyResources(this.FolderDialog, "FolderDialog");
			// 
			// Tab
			// 
			resources.ApplyResources(this.Tab, "Tab");
			this.Tab.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.Tab.Name = "Tab";
			this.Tab.SelectedColor = System.Drawing.Color.Orange;
			this.Tab.SelectedIndex = 0;
			this.Tab.ShowClosingCross = true;
			this.Tab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.Tab.TabBGColor = System.Drawing.Color.White;
			this.Tab.TabClosing += new ControlsLibrary.TExtTabControl.CloseItemDelegate(this.Tab_TabClosing);
			this.Tab.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.Tab_ControlAdded);
			// 
			// StartupScreen
			// 
			resources.ApplyResources(this.StartupScreen, "StartupScreen");
			this.StartupScreen.Name = "StartupScreen";
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.StartupScreen);
			this.Controls.Add(this.Tab);
			this.Controls.Add(this.IconMenu);
			this.Controls.Add(this.MainMenu);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.MainMenu;
			this.Name = "MainForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.App_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.App_DragOver);
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.ContMenu.ResumeLayout(false);
			this.IconMenu.ResumeLayout(false);
			this.IconMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MM_New;
		private System.Windows.Forms.ToolStripMenuItem MM_Open;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem MM_Save;
		private System.Windows.Forms.ToolStripMenuItem MM_SaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem MM_Exit;
		private System.Windows.Forms.ToolStripMenuItem MM_Forms;
		private System.Windows.Forms.ToolStripMenuItem MM_Help;
		private System.Windows.Forms.ToolStripMenuItem MM_About;
		private System.Windows.Forms.ToolStrip IconMenu;
		private System.Windows.Forms.ToolStripButton IM_Open;
		private System.Windows.Forms.ToolStripButton IM_Save;
		private System.Windows.Forms.OpenFileDialog OpenDialog;
		private System.Windows.Forms.SaveFileDialog SaveDialog;
		private System.Windows.Forms.ToolStripMenuItem MM_LoadCalculation;
		private System.Windows.Forms.ToolStripSeparator MM_Splitter1;
		private System.Windows.Forms.ToolStripMenuItem MM_Tools;
		private System.Windows.Forms.ToolStripMenuItem MM_Options;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.FolderBrowserDialog FolderDialog;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem MM_Print;
		private System.Windows.Forms.ToolStripButton IM_Print;
		private System.Windows.Forms.ToolStripMenuItem MM_OnlineHelp;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripSplitButton IM_Export;
		private System.Windows.Forms.ToolStripMenuItem IM_ExportToDOC;
		private System.Windows.Forms.ToolStripMenuItem IM_ExportImages;
		private System.Windows.Forms.ToolStripMenuItem MM_Export;
		private System.Windows.Forms.ToolStripMenuItem MM_ExportToDOC;
		private System.Windows.Forms.ToolStripMenuItem MM_ExportImages;
		private System.Windows.Forms.ContextMenuStrip ContMenu;
		private System.Windows.Forms.ToolStripMenuItem CM_RenameTab;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem CM_Delete;
		private System.Windows.Forms.ToolStripMenuItem MM_Groups;
		private System.Windows.Forms.ToolStripMenuItem MM_Recent;
		private System.Windows.Forms.ToolStripButton IM_LoadCalculation;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator MM_Splitter2;
		private System.Windows.Forms.ToolStripMenuItem MM_FormPackageManager;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		public ControlsLibrary.TExtTabControl Tab;
		private System.Windows.Forms.ToolStripMenuItem MM_View;
		private System.Windows.Forms.ToolStripMenuItem MM_ViewOutput;
		private System.Windows.Forms.ToolStripMenuItem MM_ViewAnnotation;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem MM_SaveLayout;
		private System.Windows.Forms.ToolStripMenuItem MM_ViewContent;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private TStartupScreen StartupScreen;
		private System.Windows.Forms.ToolStripMenuItem MM_ModulesInfo;
		private System.Windows.Forms.ToolStripMenuItem MM_FormPackageManager2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem MM_Debug;
		private System.Windows.Forms.ToolStripMenuItem MM_OpenNORDEVANDialg;
		private System.Windows.Forms.ToolStripMenuItem MM_GetMemory;
		private System.Windows.Forms.ToolStripMenuItem MM_Homepage;
		private System.Windows.Forms.ToolStripMenuItem projectSettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MM_SetProjectProperties;
		private System.Windows.Forms.ToolStripMenuItem MM_SetHeaderFooter;
		private System.Windows.Forms.ToolStripMenuItem MM_SetPageSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem MM_SaveProjectSettingsAsDefault;
		private System.Windows.Forms.ToolStripSplitButton IM_ProjectProperties;
		private System.Windows.Forms.ToolStripMenuItem IM_SetProjectAttributes;
		private System.Windows.Forms.ToolStripMenuItem IM_SetPageSettings;
		private System.Windows.Forms.ToolStripMenuItem IM_SetHeaderFooter;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem IM_SaveProjectSettingsAsDefault;
	}
}
