namespace CalcEditor
{
  partial class TCodeEditor
  {
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ControlsLibrary.NoHighlighter noHighlighter1 = new ControlsLibrary.NoHighlighter();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCodeEditor));
      this.FSW = new System.IO.FileSystemWatcher();
      this.IconMenu = new System.Windows.Forms.ToolStrip();
      this.IM_Cut = new System.Windows.Forms.ToolStripButton();
      this.IM_Copy = new System.Windows.Forms.ToolStripButton();
      this.IM_Paste = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_LowerIndex = new System.Windows.Forms.ToolStripButton();
      this.IM_UpperIndex = new System.Windows.Forms.ToolStripButton();
      this.IM_Greek = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_Comment = new System.Windows.Forms.ToolStripButton();
      this.IM_Uncomment = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_SearchReplace = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_SymbolTable = new System.Windows.Forms.ToolStripButton();
      this.IM_Edit = new System.Windows.Forms.ToolStripButton();
      this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.CM_Cut = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_Copy = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_Paste = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.CM_FindReplace = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_Cut2 = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_Paste2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.breakPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_InsertBreakPoint = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_RemoveBreakPoint = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_RemoveAllBreakPoints = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_AddWatch = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.CM_CodeSnippets = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_CodeSnippet_UpdateDialog = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_CodeSnippet_ValidateInput = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_CodeSnippet_GetOutput = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.outlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_CollapseAll = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_CollapseSummary = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_CollapseFunctions = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_CollapseProperties = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_CollapseBlocks = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.CM_ExpandAll = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_ExpandSummary = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_ExpandFunctions = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_ExpandProperties = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_ExpandBlocks = new System.Windows.Forms.ToolStripMenuItem();
      this.ETB = new ControlsLibrary.ExtendedTextBox();
      this.StatusPanel = new System.Windows.Forms.Panel();
      this.FontSizeLabel = new System.Windows.Forms.Label();
      this.FontSizeSlider = new System.Windows.Forms.TrackBar();
      this.panel1 = new System.Windows.Forms.Panel();
      this.L_Position = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.IntelliSense = new TIntellisense();
      ((System.ComponentModel.ISupportInitialize)(this.FSW)).BeginInit();
      this.IconMenu.SuspendLayout();
      this.ContMenu.SuspendLayout();
      this.StatusPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.FontSizeSlider)).BeginInit();
      this.SuspendLayout();
      // 
      // FSW
      // 
      this.FSW.EnableRaisingEvents = true;
      this.FSW.SynchronizingObject = this;
      this.FSW.Changed += new System.IO.FileSystemEventHandler(this.FSW_FileChanged);
      this.FSW.Created += new System.IO.FileSystemEventHandler(this.FSW_FileChanged);
      this.FSW.Deleted += new System.IO.FileSystemEventHandler(this.FSW_FileChanged);
      this.FSW.Renamed += new System.IO.RenamedEventHandler(this.FSW_FileChanged);
      // 
      // IconMenu
      // 
      this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Cut,
            this.IM_Copy,
            this.IM_Paste,
            this.toolStripSeparator2,
            this.IM_LowerIndex,
            this.IM_UpperIndex,
            this.IM_Greek,
            this.toolStripSeparator9,
            this.IM_Comment,
            this.IM_Uncomment,
            this.toolStripSeparator3,
            this.IM_SearchReplace,
            this.toolStripSeparator1,
            this.IM_SymbolTable,
            this.IM_Edit});
      resources.ApplyResources(this.IconMenu, "IconMenu");
      this.IconMenu.Name = "IconMenu";
      // 
      // IM_Cut
      // 
      this.IM_Cut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.IM_Cut, "IM_Cut");
      this.IM_Cut.Name = "IM_Cut";
      this.IM_Cut.Click += new System.EventHandler(this.IM_Cut_Click);
      // 
      // IM_Copy
      // 
      this.IM_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.IM_Copy, "IM_Copy");
      this.IM_Copy.Name = "IM_Copy";
      this.IM_Copy.Click += new System.EventHandler(this.IM_Copy_Click);
      // 
      // IM_Paste
      // 
      this.IM_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.IM_Paste, "IM_Paste");
      this.IM_Paste.Name = "IM_Paste";
      this.IM_Paste.Click += new System.EventHandler(this.IM_Paste_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // IM_LowerIndex
      // 
      this.IM_LowerIndex.BackColor = System.Drawing.SystemColors.Control;
      this.IM_LowerIndex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.IM_LowerIndex.Image = global::CalcEditor.Properties.Resources.LowerIndex;
      resources.ApplyResources(this.IM_LowerIndex, "IM_LowerIndex");
      this.IM_LowerIndex.Name = "IM_LowerIndex";
      this.IM_LowerIndex.Click += new System.EventHandler(this.IM_Lower_Click);
      // 
      // IM_UpperIndex
      // 
      this.IM_UpperIndex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.IM_UpperIndex.Image = global::CalcEditor.Properties.Resources.UpperIndex;
      resources.ApplyResources(this.IM_UpperIndex, "IM_UpperIndex");
      this.IM_UpperIndex.Name = "IM_UpperIndex";
      this.IM_UpperIndex.Click += new System.EventHandler(this.IM_Upper_Click);
      // 
      // IM_Greek
      // 
      this.IM_Greek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.IM_Greek.Image = global::CalcEditor.Properties.Resources.Greek;
      resources.ApplyResources(this.IM_Greek, "IM_Greek");
      this.IM_Greek.Name = "IM_Greek";
      this.IM_Greek.Click += new System.EventHandler(this.IM_Greek_Click);
      // 
      // toolStripSeparator9
      // 
      this.toolStripSeparator9.Name = "toolStripSeparator9";
      resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
      // 
      // IM_Comment
      // 
      this.IM_Comment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.IM_Comment.Image = global::CalcEditor.Properties.Resources.Comment;
      resources.ApplyResources(this.IM_Comment, "IM_Comment");
      this.IM_Comment.Name = "IM_Comment";
      this.IM_Comment.Click += new System.EventHandler(this.IM_Comment_Click);
      // 
      // IM_Uncomment
      // 
      this.IM_Uncomment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.IM_Uncomment.Image = global::CalcEditor.Properties.Resources.UnComment;
      resources.ApplyResources(this.IM_Uncomment, "IM_Uncomment");
      this.IM_Uncomment.Name = "IM_Uncomment";
      this.IM_Uncomment.Click += new System.EventHandler(this.IM_Uncomment_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // IM_SearchReplace
      // 
      this.IM_SearchReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.IM_SearchReplace, "IM_SearchReplace");
      this.IM_SearchReplace.Name = "IM_SearchReplace";
      this.IM_SearchReplace.Click += new System.EventHandler(this.IM_SearchReplace_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // IM_SymbolTable
      // 
      this.IM_SymbolTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.IM_SymbolTable.Image = global::CalcEditor.Properties.Resources.SymbolHS;
      this.IM_SymbolTable.Name = "IM_SymbolTable";
      resources.ApplyResources(this.IM_SymbolTable, "IM_SymbolTable");
      this.IM_SymbolTable.Click += new System.EventHandler(this.IM_SymbolTable_Click);
      // 
      // IM_Edit
      // 
      this.IM_Edit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.IM_Edit.Image = global::CalcEditor.Properties.Resources.Open;
      resources.ApplyResources(this.IM_Edit, "IM_Edit");
      this.IM_Edit.Name = "IM_Edit";
      this.IM_Edit.Click += new System.EventHandler(this.IM_Edit_Click);
      // 
      // ContMenu
      // 
      this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_Cut,
            this.CM_Copy,
            this.CM_Paste,
            this.toolStripSeparator4,
            this.CM_FindReplace,
            this.CM_Cut2,
            this.CM_Paste2,
            this.toolStripMenuItem1,
            this.breakPointsToolStripMenuItem,
            this.CM_AddWatch,
            this.toolStripSeparator5,
            this.CM_CodeSnippets,
            this.outlineToolStripMenuItem});
      this.ContMenu.Name = "contextMenuStrip1";
      this.ContMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      resources.ApplyResources(this.ContMenu, "ContMenu");
      this.ContMenu.Opening += new System.ComponentModel.CancelEventHandler(this.CM_Opening);
      // 
      // CM_Cut
      // 
      this.CM_Cut.Image = global::CalcEditor.Properties.Resources.CutHS;
      this.CM_Cut.Name = "CM_Cut";
      resources.ApplyResources(this.CM_Cut, "CM_Cut");
      this.CM_Cut.Click += new System.EventHandler(this.IM_Cut_Click);
      // 
      // CM_Copy
      // 
      this.CM_Copy.Image = global::CalcEditor.Properties.Resources.CopyHS;
      this.CM_Copy.Name = "CM_Copy";
      resources.ApplyResources(this.CM_Copy, "CM_Copy");
      this.CM_Copy.Click += new System.EventHandler(this.IM_Copy_Click);
      // 
      // CM_Paste
      // 
      this.CM_Paste.Image = global::CalcEditor.Properties.Resources.PasteHS;
      this.CM_Paste.Name = "CM_Paste";
      resources.ApplyResources(this.CM_Paste, "CM_Paste");
      this.CM_Paste.Click += new System.EventHandler(this.IM_Paste_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
      // 
      // CM_FindReplace
      // 
      this.CM_FindReplace.Name = "CM_FindReplace";
      resources.ApplyResources(this.CM_FindReplace, "CM_FindReplace");
      this.CM_FindReplace.Click += new System.EventHandler(this.IM_SearchReplace_Click);
      // 
      // CM_Cut2
      // 
      this.CM_Cut2.Name = "CM_Cut2";
      resources.ApplyResources(this.CM_Cut2, "CM_Cut2");
      this.CM_Cut2.Click += new System.EventHandler(this.IM_Cut_Click);
      // 
      // CM_Paste2
      // 
      this.CM_Paste2.Name = "CM_Paste2";
      resources.ApplyResources(this.CM_Paste2, "CM_Paste2");
      this.CM_Paste2.Click += new System.EventHandler(this.IM_Paste_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
      // 
      // breakPointsToolStripMenuItem
      // 
      this.breakPointsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_InsertBreakPoint,
            this.CM_RemoveBreakPoint,
            this.CM_RemoveAllBreakPoints});
      this.breakPointsToolStripMenuItem.Name = "breakPointsToolStripMenuItem";
      resources.ApplyResources(this.breakPointsToolStripMenuItem, "breakPointsToolStripMenuItem");
      // 
      // CM_InsertBreakPoint
      // 
      this.CM_InsertBreakPoint.Name = "CM_InsertBreakPoint";
      resources.ApplyResources(this.CM_InsertBreakPoint, "CM_InsertBreakPoint");
      this.CM_InsertBreakPoint.Click += new System.EventHandler(this.CM_InsertBP_Click);
      // 
      // CM_RemoveBreakPoint
      // 
      this.CM_RemoveBreakPoint.Name = "CM_RemoveBreakPoint";
      resources.ApplyResources(this.CM_RemoveBreakPoint, "CM_RemoveBreakPoint");
      this.CM_RemoveBreakPoint.Click += new System.EventHandler(this.CM_RemoveBP_Click);
      // 
      // CM_RemoveAllBreakPoints
      // 
      this.CM_RemoveAllBreakPoints.Name = "CM_RemoveAllBreakPoints";
      resources.ApplyResources(this.CM_RemoveAllBreakPoints, "CM_RemoveAllBreakPoints");
      this.CM_RemoveAllBreakPoints.Click += new System.EventHandler(this.CM_RemoveAllBPs_Click);
      // 
      // CM_AddWatch
      // 
      this.CM_AddWatch.Image = global::CalcEditor.Properties.Resources.Watch;
      this.CM_AddWatch.Name = "CM_AddWatch";
      resources.ApplyResources(this.CM_AddWatch, "CM_AddWatch");
      this.CM_AddWatch.Click += new System.EventHandler(this.CM_AddWatch_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
      // 
      // CM_CodeSnippets
      // 
      this.CM_CodeSnippets.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_CodeSnippet_UpdateDialog,
            this.CM_CodeSnippet_ValidateInput,
            this.CM_CodeSnippet_GetOutput,
            this.toolStripMenuItem2});
      this.CM_CodeSnippets.Image = global::CalcEditor.Properties.Resources.Snippet;
      this.CM_CodeSnippets.Name = "CM_CodeSnippets";
      resources.ApplyResources(this.CM_CodeSnippets, "CM_CodeSnippets");
      // 
      // CM_CodeSnippet_UpdateDialog
      // 
      this.CM_CodeSnippet_UpdateDialog.Name = "CM_CodeSnippet_UpdateDialog";
      resources.ApplyResources(this.CM_CodeSnippet_UpdateDialog, "CM_CodeSnippet_UpdateDialog");
      this.CM_CodeSnippet_UpdateDialog.Click += new System.EventHandler(this.CM_CodeSnippet_UpdateDialog_Click);
      // 
      // CM_CodeSnippet_ValidateInput
      // 
      this.CM_CodeSnippet_ValidateInput.Name = "CM_CodeSnippet_ValidateInput";
      resources.ApplyResources(this.CM_CodeSnippet_ValidateInput, "CM_CodeSnippet_ValidateInput");
      this.CM_CodeSnippet_ValidateInput.Click += new System.EventHandler(this.CM_CodeSnippet_ValidateInput_Click);
      // 
      // CM_CodeSnippet_GetOutput
      // 
      this.CM_CodeSnippet_GetOutput.Name = "CM_CodeSnippet_GetOutput";
      resources.ApplyResources(this.CM_CodeSnippet_GetOutput, "CM_CodeSnippet_GetOutput");
      this.CM_CodeSnippet_GetOutput.Click += new System.EventHandler(this.CM_CodeSnippet_GetOutput_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
      // 
      // outlineToolStripMenuItem
      // 
      this.outlineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_CollapseAll,
            this.CM_CollapseSummary,
            this.CM_CollapseFunctions,
            this.CM_CollapseProperties,
            this.CM_CollapseBlocks,
            this.toolStripMenuItem3,
            this.CM_ExpandAll,
            this.CM_ExpandSummary,
            this.CM_ExpandFunctions,
            this.CM_ExpandProperties,
            this.CM_ExpandBlocks});
      this.outlineToolStripMenuItem.Image = global::CalcEditor.Properties.Resources.Outlining;
      this.outlineToolStripMenuItem.Name = "outlineToolStripMenuItem";
      resources.ApplyResources(this.outlineToolStripMenuItem, "outlineToolStripMenuItem");
      // 
      // CM_CollapseAll
      // 
      this.CM_CollapseAll.Name = "CM_CollapseAll";
      resources.ApplyResources(this.CM_CollapseAll, "CM_CollapseAll");
      this.CM_CollapseAll.Click += new System.EventHandler(this.CM_CollapseAll_Click);
      // 
      // CM_CollapseSummary
      // 
      this.CM_CollapseSummary.Name = "CM_CollapseSummary";
      resources.ApplyResources(this.CM_CollapseSummary, "CM_CollapseSummary");
      this.CM_CollapseSummary.Click += new System.EventHandler(this.CM_CollapseSummary_Click);
      // 
      // CM_CollapseFunctions
      // 
      this.CM_CollapseFunctions.Name = "CM_CollapseFunctions";
      resources.ApplyResources(this.CM_CollapseFunctions, "CM_CollapseFunctions");
      this.CM_CollapseFunctions.Click += new System.EventHandler(this.CM_CollapseFunctions_Click);
      // 
      // CM_CollapseProperties
      // 
      this.CM_CollapseProperties.Name = "CM_CollapseProperties";
      resources.ApplyResources(this.CM_CollapseProperties, "CM_CollapseProperties");
      this.CM_CollapseProperties.Click += new System.EventHandler(this.CM_CollapseProperties_Click);
      // 
      // CM_CollapseBlocks
      // 
      this.CM_CollapseBlocks.Name = "CM_CollapseBlocks";
      resources.ApplyResources(this.CM_CollapseBlocks, "CM_CollapseBlocks");
      this.CM_CollapseBlocks.Click += new System.EventHandler(this.CM_CollapseBlocks_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
      // 
      // CM_ExpandAll
      // 
      this.CM_ExpandAll.Name = "CM_ExpandAll";
      resources.ApplyResources(this.CM_ExpandAll, "CM_ExpandAll");
      this.CM_ExpandAll.Click += new System.EventHandler(this.CM_ExpandAll_Click);
      // 
      // CM_ExpandSummary
      // 
      this.CM_ExpandSummary.Name = "CM_ExpandSummary";
      resources.ApplyResources(this.CM_ExpandSummary, "CM_ExpandSummary");
      this.CM_ExpandSummary.Click += new System.EventHandler(this.CM_ExpandSummary_Click);
      // 
      // CM_ExpandFunctions
      // 
      this.CM_ExpandFunctions.Name = "CM_ExpandFunctions";
      resources.ApplyResources(this.CM_ExpandFunctions, "CM_ExpandFunctions");
      this.CM_ExpandFunctions.Click += new System.EventHandler(this.CM_ExpandFunctions_Click);
      // 
      // CM_ExpandProperties
      // 
      this.CM_ExpandProperties.Name = "CM_ExpandProperties";
      resources.ApplyResources(this.CM_ExpandProperties, "CM_ExpandProperties");
      this.CM_ExpandProperties.Click += new System.EventHandler(this.CM_ExpandProperties_Click);
      // 
      // CM_ExpandBlocks
      // 
      this.CM_ExpandBlocks.Name = "CM_ExpandBlocks";
      resources.ApplyResources(this.CM_ExpandBlocks, "CM_ExpandBlocks");
      this.CM_ExpandBlocks.Click += new System.EventHandler(this.CM_ExpandBlocks_Click);
      // 
      // ETB
      // 
      this.ETB.AcceptsReturn = true;
      this.ETB.AcceptsTab = true;
      this.ETB.AllowDrop = true;
      resources.ApplyResources(this.ETB, "ETB");
      this.ETB.BackBrush = null;
      this.ETB.BackColor = System.Drawing.Color.White;
      this.ETB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ETB.CaretColor = System.Drawing.Color.Black;
      this.ETB.CommentPrefix = "//";
      this.ETB.ContextMenuStrip = this.ContMenu;
      this.ETB.CurrentAlphabet = ControlsLibrary.eAlphabet.Standard;
      this.ETB.CurrentLineColor = System.Drawing.Color.Transparent;
      this.ETB.CurrentScript = ControlsLibrary.eCharScript.Standard;
      this.ETB.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.ETB.DelayedEventsInterval = 100;
      this.ETB.DelayedTextChangedInterval = 100;
      this.ETB.DisabledColor = System.Drawing.Color.FromArgb(100, 180, 180, 180);
      this.ETB.FoldingIndicatorColor = System.Drawing.Color.Green;
      this.ETB.HighlightFoldingIndicator = true;
      this.ETB.HighlightingRangeType = ControlsLibrary.HighlightingRangeType.ChangedRange;
      this.ETB.IndentBackColor = System.Drawing.Color.White;
      this.ETB.IsChanged = true;
      this.ETB.LeftBracket = '(';
      this.ETB.LeftBracket2 = '{';
      this.ETB.LeftPadding = 0;
      this.ETB.LineNumberColor = System.Drawing.Color.Teal;
      this.ETB.LineNumberStarValueType = 1u;
      this.ETB.Multiline = true;
      this.ETB.Name = "ETB";
      this.ETB.PaddingBackColor = System.Drawing.Color.Transparent;
      this.ETB.Paddings = new System.Windows.Forms.Padding(0, 5, 200, 0);
      this.ETB.ReadOnly = false;
      this.ETB.RightBracket = ')';
      this.ETB.RightBracket2 = '}';
      this.ETB.SelectedText = "";
      this.ETB.SelectionColor = System.Drawing.Color.FromArgb(50, 0, 0, 255);
      this.ETB.SelectionLength = 0;
      this.ETB.SelectionStart = 0;
      this.ETB.ServiceLinesColor = System.Drawing.Color.Silver;
      this.ETB.ShowLineNumbers = true;
      this.ETB.ShowScrollBars = true;
      this.ETB.SourceTextBox = null;
      this.ETB.SyntaxHighlighter = noHighlighter1;
      this.ETB.TabLength = 4;
      this.ETB.ScriptAlphabetChange += new System.EventHandler(this.ETB_ScriptAlphabetChange);
      this.ETB.SelectionChangedDelayed += new System.EventHandler(this.ETB_SelectionChangedDelayed);
      this.ETB.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.ETB_KeyPressed);
      this.ETB.FontChanged += new System.EventHandler(this.ETB_FontChanged);
      this.ETB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ETB_KeyDown);
      this.ETB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ETB_MouseDown);
      // 
      // StatusPanel
      // 
      this.StatusPanel.BackColor = System.Drawing.SystemColors.Control;
      this.StatusPanel.Controls.Add(this.FontSizeLabel);
      this.StatusPanel.Controls.Add(this.FontSizeSlider);
      this.StatusPanel.Controls.Add(this.panel1);
      this.StatusPanel.Controls.Add(this.L_Position);
      this.StatusPanel.Controls.Add(this.label1);
      resources.ApplyResources(this.StatusPanel, "StatusPanel");
      this.StatusPanel.Name = "StatusPanel";
      // 
      // FontSizeLabel
      // 
      resources.ApplyResources(this.FontSizeLabel, "FontSizeLabel");
      this.FontSizeLabel.Name = "FontSizeLabel";
      // 
      // FontSizeSlider
      // 
      resources.ApplyResources(this.FontSizeSlider, "FontSizeSlider");
      this.FontSizeSlider.LargeChange = 3;
      this.FontSizeSlider.Maximum = 20;
      this.FontSizeSlider.Name = "FontSizeSlider";
      this.FontSizeSlider.Value = 10;
      this.FontSizeSlider.Scroll += new System.EventHandler(this.FontSizeSlider_Scroll);
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // L_Position
      // 
      resources.ApplyResources(this.L_Position, "L_Position");
      this.L_Position.Name = "L_Position";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // IntelliSense
      // 
      resources.ApplyResources(this.IntelliSense, "IntelliSense");
      this.IntelliSense.Name = "IntelliSense";
      this.IntelliSense.OnCommandSelected += new TIntellisense.CommandSelectDelegate(this.IntelliSense_OnCommandSelected);
      // 
      // TCodeEditor
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.IntelliSense);
      this.Controls.Add(this.ETB);
      this.Controls.Add(this.IconMenu);
      this.Controls.Add(this.StatusPanel);
      this.Name = "TCodeEditor";
      ((System.ComponentModel.ISupportInitialize)(this.FSW)).EndInit();
      this.IconMenu.ResumeLayout(false);
      this.IconMenu.PerformLayout();
      this.ContMenu.ResumeLayout(false);
      this.StatusPanel.ResumeLayout(false);
      this.StatusPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.FontSizeSlider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    public System.Windows.Forms.ToolStrip IconMenu;
    private System.Windows.Forms.ToolStripButton IM_Cut;
    private System.Windows.Forms.ToolStripButton IM_Copy;
    private System.Windows.Forms.ToolStripButton IM_Paste;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton IM_LowerIndex;
    private System.Windows.Forms.ToolStripButton IM_UpperIndex;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripButton IM_SearchReplace;
    internal ControlsLibrary.ExtendedTextBox ETB;
    private System.Windows.Forms.ContextMenuStrip ContMenu;
    private System.Windows.Forms.ToolStripMenuItem CM_Cut;
    private System.Windows.Forms.ToolStripMenuItem CM_Copy;
    private System.Windows.Forms.ToolStripMenuItem CM_Paste;
    private System.Windows.Forms.ToolStripMenuItem CM_Cut2;
    private System.Windows.Forms.ToolStripMenuItem CM_Paste2;
    private System.Windows.Forms.ToolStripButton IM_Comment;
    private System.Windows.Forms.ToolStripButton IM_Uncomment;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private TIntellisense IntelliSense;
    private System.Windows.Forms.ToolStripMenuItem CM_FindReplace;
    private System.Windows.Forms.Panel StatusPanel;
    private System.Windows.Forms.Label L_Position;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.TrackBar FontSizeSlider;
    private System.Windows.Forms.Label FontSizeLabel;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolStripButton IM_Greek;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton IM_SymbolTable;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem breakPointsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem CM_InsertBreakPoint;
    private System.Windows.Forms.ToolStripMenuItem CM_RemoveBreakPoint;
    private System.Windows.Forms.ToolStripMenuItem CM_RemoveAllBreakPoints;
    private System.Windows.Forms.ToolStripMenuItem CM_CodeSnippets;
    private System.Windows.Forms.ToolStripMenuItem CM_CodeSnippet_UpdateDialog;
    private System.Windows.Forms.ToolStripMenuItem CM_CodeSnippet_ValidateInput;
    private System.Windows.Forms.ToolStripMenuItem CM_CodeSnippet_GetOutput;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem CM_AddWatch;
    private System.Windows.Forms.ToolStripMenuItem outlineToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem CM_CollapseAll;
    private System.Windows.Forms.ToolStripMenuItem CM_CollapseFunctions;
    private System.Windows.Forms.ToolStripMenuItem CM_CollapseProperties;
    private System.Windows.Forms.ToolStripMenuItem CM_CollapseBlocks;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem CM_ExpandAll;
    private System.Windows.Forms.ToolStripMenuItem CM_ExpandFunctions;
    private System.Windows.Forms.ToolStripMenuItem CM_ExpandProperties;
    private System.Windows.Forms.ToolStripMenuItem CM_ExpandBlocks;
    private System.Windows.Forms.ToolStripMenuItem CM_CollapseSummary;
    private System.Windows.Forms.ToolStripMenuItem CM_ExpandSummary;
    private System.IO.FileSystemWatcher FSW;
    private System.Windows.Forms.ToolStripButton IM_Edit;
  }
}
