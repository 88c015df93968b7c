namespace CalcEditor
{
  partial class TPreview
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TPreview));
      this.EQ = new ControlsLibrary.TOutputPanel();
      this.BorderLabel = new System.Windows.Forms.Label();
      this.TopPanel = new System.Windows.Forms.Panel();
      this.CHB_DrawBorders = new System.Windows.Forms.CheckBox();
      this.Panel_Style = new System.Windows.Forms.Panel();
      this.Panel_ColBlock = new System.Windows.Forms.Panel();
      this.CHB_ColBlock_DrawCaption = new System.Windows.Forms.CheckBox();
      this.Panel_Eq = new System.Windows.Forms.Panel();
      this.CHB_Wrap = new System.Windows.Forms.CheckBox();
      this.CHB_Result = new System.Windows.Forms.CheckBox();
      this.CHB_Subst = new System.Windows.Forms.CheckBox();
      this.CHB_Formula = new System.Windows.Forms.CheckBox();
      this.CB_DrawStyle = new System.Windows.Forms.ComboBox();
      this.Panel_VC = new System.Windows.Forms.Panel();
      this.CHB_NormRef = new System.Windows.Forms.CheckBox();
      this.BTN_DeleteFormating = new System.Windows.Forms.Button();
      this.BTN_CopyFormat = new System.Windows.Forms.Button();
      this.BTN_CopyProperties = new System.Windows.Forms.Button();
      this.BTN_BlockAlign = new System.Windows.Forms.Button();
      this.BTN_Italic = new System.Windows.Forms.Button();
      this.BTN_OnRow = new System.Windows.Forms.Button();
      this.CHB_Visible = new System.Windows.Forms.CheckBox();
      this.BTN_Free = new System.Windows.Forms.Button();
      this.BTN_Underline = new System.Windows.Forms.Button();
      this.VertAlignList = new System.Windows.Forms.ComboBox();
      this.HorAlignList = new System.Windows.Forms.ComboBox();
      this.BTN_Bold = new System.Windows.Forms.Button();
      this.L_Y = new System.Windows.Forms.Label();
      this.L_X = new System.Windows.Forms.Label();
      this.Numeric_YPos = new System.Windows.Forms.NumericUpDown();
      this.Numeric_XPos = new System.Windows.Forms.NumericUpDown();
      this.Numeric_FontSize = new System.Windows.Forms.NumericUpDown();
      this.FontList = new System.Windows.Forms.ComboBox();
      this.PreviewIconMenu = new System.Windows.Forms.ToolStrip();
      this.IM_Refresh = new System.Windows.Forms.ToolStripSplitButton();
      this.IM_Run = new System.Windows.Forms.ToolStripMenuItem();
      this.IM_RunWithDebugger = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_LayoutList = new ControlsLibrary.TLayoutCombo();
      this.IM_EditLayoutList = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_Language = new System.Windows.Forms.ToolStripComboBox();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_Zoom = new System.Windows.Forms.ToolStripComboBox();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.BTN_ToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.EQ.SuspendLayout();
      this.TopPanel.SuspendLayout();
      this.Panel_Style.SuspendLayout();
      this.Panel_ColBlock.SuspendLayout();
      this.Panel_Eq.SuspendLayout();
      this.Panel_VC.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Numeric_YPos)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Numeric_XPos)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Numeric_FontSize)).BeginInit();
      this.PreviewIconMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // EQ
      // 
      resources.ApplyResources(this.EQ, "EQ");
      this.EQ.BackColor = System.Drawing.Color.White;
      this.EQ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.EQ.Controls.Add(this.BorderLabel);
      this.EQ.Name = "EQ";
      this.EQ.Pars = null;
      this.EQ.Zoom = 1F;
      this.EQ.Paint += new System.Windows.Forms.PaintEventHandler(this.EQ_Paint);
      this.EQ.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.EQ_MouseDoubleClick);
      this.EQ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EQ_MouseDown);
      this.EQ.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EQ_MouseMove);
      this.EQ.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EQ_MouseUp);
      // 
      // BorderLabel
      // 
      resources.ApplyResources(this.BorderLabel, "BorderLabel");
      this.BorderLabel.Name = "BorderLabel";
      // 
      // TopPanel
      // 
      resources.ApplyResources(this.TopPanel, "TopPanel");
      this.TopPanel.BackColor = System.Drawing.SystemColors.Control;
      this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TopPanel.Controls.Add(this.CHB_DrawBorders);
      this.TopPanel.Controls.Add(this.Panel_Style);
      this.TopPanel.Controls.Add(this.Panel_VC);
      this.TopPanel.Name = "TopPanel";
      // 
      // CHB_DrawBorders
      // 
      resources.ApplyResources(this.CHB_DrawBorders, "CHB_DrawBorders");
      this.CHB_DrawBorders.Checked = true;
      this.CHB_DrawBorders.CheckState = System.Windows.Forms.CheckState.Checked;
      this.CHB_DrawBorders.Name = "CHB_DrawBorders";
      this.CHB_DrawBorders.UseVisualStyleBackColor = true;
      this.CHB_DrawBorders.CheckedChanged += new System.EventHandler(this.CHB_DrawBorders_CheckedChanged);
      // 
      // Panel_Style
      // 
      this.Panel_Style.Controls.Add(this.Panel_ColBlock);
      this.Panel_Style.Controls.Add(this.Panel_Eq);
      this.Panel_Style.Controls.Add(this.CB_DrawStyle);
      resources.ApplyResources(this.Panel_Style, "Panel_Style");
      this.Panel_Style.Name = "Panel_Style";
      // 
      // Panel_ColBlock
      // 
      this.Panel_ColBlock.Controls.Add(this.CHB_ColBlock_DrawCaption);
      resources.ApplyResources(this.Panel_ColBlock, "Panel_ColBlock");
      this.Panel_ColBlock.Name = "Panel_ColBlock";
      // 
      // CHB_ColBlock_DrawCaption
      // 
      resources.ApplyResources(this.CHB_ColBlock_DrawCaption, "CHB_ColBlock_DrawCaption");
      this.CHB_ColBlock_DrawCaption.Checked = true;
      this.CHB_ColBlock_DrawCaption.CheckState = System.Windows.Forms.CheckState.Checked;
      this.CHB_ColBlock_DrawCaption.Name = "CHB_ColBlock_DrawCaption";
      this.CHB_ColBlock_DrawCaption.UseVisualStyleBackColor = true;
      this.CHB_ColBlock_DrawCaption.Click += new System.EventHandler(this.CHB_ColBlock_DrawCaption_Click);
      // 
      // Panel_Eq
      // 
      this.Panel_Eq.Controls.Add(this.CHB_Wrap);
      this.Panel_Eq.Controls.Add(this.CHB_Result);
      this.Panel_Eq.Controls.Add(this.CHB_Subst);
      this.Panel_Eq.Controls.Add(this.CHB_Formula);
      resources.ApplyResources(this.Panel_Eq, "Panel_Eq");
      this.Panel_Eq.Name = "Panel_Eq";
      // 
      // CHB_Wrap
      // 
      resources.ApplyResources(this.CHB_Wrap, "CHB_Wrap");
      this.CHB_Wrap.Checked = true;
      this.CHB_Wrap.CheckState = System.Windows.Forms.CheckState.Checked;
      this.CHB_Wrap.Name = "CHB_Wrap";
      this.CHB_Wrap.UseVisualStyleBackColor = true;
      this.CHB_Wrap.CheckedChanged += new System.EventHandler(this.CHB_EquationDef_CheckedChanged);
      // 
      // CHB_Result
      // 
      resources.ApplyResources(this.CHB_Result, "CHB_Result");
      this.CHB_Result.Checked = true;
      this.CHB_Result.CheckState = System.Windows.Forms.CheckState.Checked;
      this.CHB_Result.Name = "CHB_Result";
      this.CHB_Result.UseVisualStyleBackColor = true;
      this.CHB_Result.CheckedChanged += new System.EventHandler(this.CHB_EquationDef_CheckedChanged);
      // 
      // CHB_Subst
      // 
      resources.ApplyResources(this.CHB_Subst, "CHB_Subst");
      this.CHB_Subst.Checked = true;
      this.CHB_Subst.CheckState = System.Windows.Forms.CheckState.Checked;
      this.CHB_Subst.Name = "CHB_Subst";
      this.CHB_Subst.UseVisualStyleBackColor = true;
      this.CHB_Subst.CheckedChanged += new System.EventHandler(this.CHB_EquationDef_CheckedChanged);
      // 
      // CHB_Formula
      // 
      resources.ApplyResources(this.CHB_Formula, "CHB_Formula");
      this.CHB_Formula.Checked = true;
      this.CHB_Formula.CheckState = System.Windows.Forms.CheckState.Checked;
      this.CHB_Formula.Name = "CHB_Formula";
      this.CHB_Formula.UseVisualStyleBackColor = true;
      this.CHB_Formula.CheckedChanged += new System.EventHandler(this.CHB_EquationDef_CheckedChanged);
      // 
      // CB_DrawStyle
      // 
      this.CB_DrawStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.CB_DrawStyle.DropDownWidth = 250;
      this.CB_DrawStyle.FormattingEnabled = true;
      this.CB_DrawStyle.Items.AddRange(new object[] {
            resources.GetString("CB_DrawStyle.Items"),
            resources.GetString("CB_DrawStyle.Items1"),
            resources.GetString("CB_DrawStyle.Items2")});
      resources.ApplyResources(this.CB_DrawStyle, "CB_DrawStyle");
      this.CB_DrawStyle.Name = "CB_DrawStyle";
      this.CB_DrawStyle.SelectedIndexChanged += new System.EventHandler(this.CHB_EquationDef_CheckedChanged);
      // 
      // Panel_VC
      // 
      this.Panel_VC.Controls.Add(this.CHB_NormRef);
      this.Panel_VC.Controls.Add(this.BTN_DeleteFormating);
      this.Panel_VC.Controls.Add(this.BTN_CopyFormat);
      this.Panel_VC.Controls.Add(this.BTN_CopyProperties);
      this.Panel_VC.Controls.Add(this.BTN_BlockAlign);
      this.Panel_VC.Controls.Add(this.BTN_Italic);
      this.Panel_VC.Controls.Add(this.BTN_OnRow);
      this.Panel_VC.Controls.Add(this.CHB_Visible);
      this.Panel_VC.Controls.Add(this.BTN_Free);
      this.Panel_VC.Controls.Add(this.BTN_Underline);
      this.Panel_VC.Controls.Add(this.VertAlignList);
      this.Panel_VC.Controls.Add(this.HorAlignList);
      this.Panel_VC.Controls.Add(this.BTN_Bold);
      this.Panel_VC.Controls.Add(this.Numeric_YPos);
      this.Panel_VC.Controls.Add(this.Numeric_XPos);
      this.Panel_VC.Controls.Add(this.Numeric_FontSize);
      this.Panel_VC.Controls.Add(this.FontList);
      this.Panel_VC.Controls.Add(this.L_X);
      this.Panel_VC.Controls.Add(this.L_Y);
      resources.ApplyResources(this.Panel_VC, "Panel_VC");
      this.Panel_VC.Name = "Panel_VC";
      // 
      // CHB_NormRef
      // 
      resources.ApplyResources(this.CHB_NormRef, "CHB_NormRef");
      this.CHB_NormRef.Checked = true;
      this.CHB_NormRef.CheckState = System.Windows.Forms.CheckState.Checked;
      this.CHB_NormRef.Name = "CHB_NormRef";
      this.CHB_NormRef.UseVisualStyleBackColor = true;
      this.CHB_NormRef.CheckedChanged += new System.EventHandler(this.CHB_EquationDef_CheckedChanged);
      // 
      // BTN_DeleteFormating
      // 
      resources.ApplyResources(this.BTN_DeleteFormating, "BTN_DeleteFormating");
      this.BTN_DeleteFormating.Image = global::CalcEditor.Properties.Resources.DeleteFormating;
      this.BTN_DeleteFormating.Name = "BTN_DeleteFormating";
      this.BTN_ToolTip.SetToolTip(this.BTN_DeleteFormating, resources.GetString("BTN_DeleteFormating.ToolTip"));
      this.BTN_DeleteFormating.UseVisualStyleBackColor = true;
      this.BTN_DeleteFormating.Click += new System.EventHandler(this.BTN_DeleteFormating_Click);
      // 
      // BTN_CopyFormat
      // 
      resources.ApplyResources(this.BTN_CopyFormat, "BTN_CopyFormat");
      this.BTN_CopyFormat.Image = global::CalcEditor.Properties.Resources.CopyFormat;
      this.BTN_CopyFormat.Name = "BTN_CopyFormat";
      this.BTN_ToolTip.SetToolTip(this.BTN_CopyFormat, resources.GetString("BTN_CopyFormat.ToolTip"));
      this.BTN_CopyFormat.UseVisualStyleBackColor = true;
      this.BTN_CopyFormat.Click += new System.EventHandler(this.BTN_CopyFormat_Click);
      // 
      // BTN_CopyProperties
      // 
      resources.ApplyResources(this.BTN_CopyProperties, "BTN_CopyProperties");
      this.BTN_CopyProperties.Image = global::CalcEditor.Properties.Resources.CopyHH;
      this.BTN_CopyProperties.Name = "BTN_CopyProperties";
      this.BTN_ToolTip.SetToolTip(this.BTN_CopyProperties, resources.GetString("BTN_CopyProperties.ToolTip"));
      this.BTN_CopyProperties.UseVisualStyleBackColor = true;
      this.BTN_CopyProperties.Click += new System.EventHandler(this.BTN_CopyProperties_Click);
      // 
      // BTN_BlockAlign
      // 
      resources.ApplyResources(this.BTN_BlockAlign, "BTN_BlockAlign");
      this.BTN_BlockAlign.Image = global::CalcEditor.Properties.Resources.AlignTableCellMiddleLeftJust;
      this.BTN_BlockAlign.Name = "BTN_BlockAlign";
      this.BTN_ToolTip.SetToolTip(this.BTN_BlockAlign, resources.GetString("BTN_BlockAlign.ToolTip"));
      this.BTN_BlockAlign.UseVisualStyleBackColor = true;
      this.BTN_BlockAlign.Click += new System.EventHandler(this.BTN_BlockAlign_Click);
      // 
      // BTN_Italic
      // 
      resources.ApplyResources(this.BTN_Italic, "BTN_Italic");
      this.BTN_Italic.Name = "BTN_Italic";
      this.BTN_Italic.UseVisualStyleBackColor = true;
      this.BTN_Italic.Click += new System.EventHandler(this.BTN_Italic_Click);
      // 
      // BTN_OnRow
      // 
      resources.ApplyResources(this.BTN_OnRow, "BTN_OnRow");
      this.BTN_OnRow.Image = global::CalcEditor.Properties.Resources.hyperlink;
      this.BTN_OnRow.Name = "BTN_OnRow";
      this.BTN_ToolTip.SetToolTip(this.BTN_OnRow, resources.GetString("BTN_OnRow.ToolTip"));
      this.BTN_OnRow.UseVisualStyleBackColor = true;
      this.BTN_OnRow.Click += new System.EventHandler(this.BTN_OnRow_Click);
      // 
      // CHB_Visible
      // 
      resources.ApplyResources(this.CHB_Visible, "CHB_Visible");
      this.CHB_Visible.Checked = true;
      this.CHB_Visible.CheckState = System.Windows.Forms.CheckState.Checked;
      this.CHB_Visible.Name = "CHB_Visible";
      this.CHB_Visible.UseVisualStyleBackColor = true;
      this.CHB_Visible.CheckedChanged += new System.EventHandler(this.CHB_Visible_CheckedChanged);
      // 
      // BTN_Free
      // 
      resources.ApplyResources(this.BTN_Free, "BTN_Free");
      this.BTN_Free.Image = global::CalcEditor.Properties.Resources.Control_ViewBox1;
      this.BTN_Free.Name = "BTN_Free";
      this.BTN_ToolTip.SetToolTip(this.BTN_Free, resources.GetString("BTN_Free.ToolTip"));
      this.BTN_Free.UseVisualStyleBackColor = true;
      this.BTN_Free.Click += new System.EventHandler(this.BTN_Free_Click);
      // 
      // BTN_Underline
      // 
      resources.ApplyResources(this.BTN_Underline, "BTN_Underline");
      this.BTN_Underline.Name = "BTN_Underline";
      this.BTN_Underline.UseVisualStyleBackColor = true;
      this.BTN_Underline.Click += new System.EventHandler(this.BTN_Underline_Click);
      // 
      // VertAlignList
      // 
      this.VertAlignList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.VertAlignList.DropDownWidth = 200;
      this.VertAlignList.FormattingEnabled = true;
      this.VertAlignList.Items.AddRange(new object[] {
            resources.GetString("VertAlignList.Items"),
            resources.GetString("VertAlignList.Items1"),
            resources.GetString("VertAlignList.Items2"),
            resources.GetString("VertAlignList.Items3"),
            resources.GetString("VertAlignList.Items4")});
      resources.ApplyResources(this.VertAlignList, "VertAlignList");
      this.VertAlignList.Name = "VertAlignList";
      this.VertAlignList.SelectedIndexChanged += new System.EventHandler(this.VertAlignList_SelectedIndexChanged);
      // 
      // HorAlignList
      // 
      this.HorAlignList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.HorAlignList.DropDownWidth = 200;
      this.HorAlignList.FormattingEnabled = true;
      this.HorAlignList.Items.AddRange(new object[] {
            resources.GetString("HorAlignList.Items"),
            resources.GetString("HorAlignList.Items1"),
            resources.GetString("HorAlignList.Items2"),
            resources.GetString("HorAlignList.Items3"),
            resources.GetString("HorAlignList.Items4")});
      resources.ApplyResources(this.HorAlignList, "HorAlignList");
      this.HorAlignList.Name = "HorAlignList";
      this.HorAlignList.SelectedIndexChanged += new System.EventHandler(this.HorAlignList_SelectedIndexChanged);
      // 
      // BTN_Bold
      // 
      resources.ApplyResources(this.BTN_Bold, "BTN_Bold");
      this.BTN_Bold.Name = "BTN_Bold";
      this.BTN_Bold.UseVisualStyleBackColor = true;
      this.BTN_Bold.Click += new System.EventHandler(this.BTN_Bold_Click);
      // 
      // L_Y
      // 
      resources.ApplyResources(this.L_Y, "L_Y");
      this.L_Y.Name = "L_Y";
      // 
      // L_X
      // 
      resources.ApplyResources(this.L_X, "L_X");
      this.L_X.Name = "L_X";
      // 
      // Numeric_YPos
      // 
      resources.ApplyResources(this.Numeric_YPos, "Numeric_YPos");
      this.Numeric_YPos.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
      this.Numeric_YPos.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
      this.Numeric_YPos.Name = "Numeric_YPos";
      this.BTN_ToolTip.SetToolTip(this.Numeric_YPos, resources.GetString("Numeric_YPos.ToolTip"));
      this.Numeric_YPos.ValueChanged += new System.EventHandler(this.Numeric_YPos_ValueChanged);
      // 
      // Numeric_XPos
      // 
      resources.ApplyResources(this.Numeric_XPos, "Numeric_XPos");
      this.Numeric_XPos.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
      this.Numeric_XPos.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
      this.Numeric_XPos.Name = "Numeric_XPos";
      this.BTN_ToolTip.SetToolTip(this.Numeric_XPos, resources.GetString("Numeric_XPos.ToolTip"));
      this.Numeric_XPos.ValueChanged += new System.EventHandler(this.Numeric_XPos_ValueChanged);
      // 
      // Numeric_FontSize
      // 
      resources.ApplyResources(this.Numeric_FontSize, "Numeric_FontSize");
      this.Numeric_FontSize.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.Numeric_FontSize.Name = "Numeric_FontSize";
      this.Numeric_FontSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.Numeric_FontSize.ValueChanged += new System.EventHandler(this.Numeric_FontSize_ValueChanged);
      // 
      // FontList
      // 
      this.FontList.FormattingEnabled = true;
      resources.ApplyResources(this.FontList, "FontList");
      this.FontList.Name = "FontList";
      this.FontList.SelectedIndexChanged += new System.EventHandler(this.FontList_SelectedIndexChanged);
      // 
      // PreviewIconMenu
      // 
      resources.ApplyResources(this.PreviewIconMenu, "PreviewIconMenu");
      this.PreviewIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Refresh,
            this.toolStripSeparator2,
            this.IM_LayoutList,
            this.IM_EditLayoutList,
            this.toolStripSeparator1,
            this.IM_Language,
            this.toolStripSeparator6,
            this.toolStripLabel1,
            this.toolStripSeparator4,
            this.IM_Zoom,
            this.toolStripSeparator3});
      this.PreviewIconMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
      this.PreviewIconMenu.Name = "PreviewIconMenu";
      // 
      // IM_Refresh
      // 
      this.IM_Refresh.DefaultItem = this.IM_Run;
      this.IM_Refresh.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Run,
            this.IM_RunWithDebugger});
      this.IM_Refresh.Image = global::CalcEditor.Properties.Resources.Compile;
      resources.ApplyResources(this.IM_Refresh, "IM_Refresh");
      this.IM_Refresh.Name = "IM_Refresh";
      // 
      // IM_Run
      // 
      this.IM_Run.Name = "IM_Run";
      resources.ApplyResources(this.IM_Run, "IM_Run");
      this.IM_Run.Click += new System.EventHandler(this.IM_Run_Click);
      // 
      // IM_RunWithDebugger
      // 
      this.IM_RunWithDebugger.Name = "IM_RunWithDebugger";
      resources.ApplyResources(this.IM_RunWithDebugger, "IM_RunWithDebugger");
      this.IM_RunWithDebugger.Click += new System.EventHandler(this.IM_RunWithDebugger_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // IM_LayoutList
      // 
      this.IM_LayoutList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.IM_LayoutList, "IM_LayoutList");
      this.IM_LayoutList.Language = 0;
      this.IM_LayoutList.Layouts = null;
      this.IM_LayoutList.Name = "IM_LayoutList";
      this.IM_LayoutList.SelectedLayout = 0;
      this.IM_LayoutList.SelectedIndexChanged += new System.EventHandler(this.IM_LayoutList_SelectedIndexChanged);
      // 
      // IM_EditLayoutList
      // 
      this.IM_EditLayoutList.Image = global::CalcEditor.Properties.Resources.EditLayout;
      resources.ApplyResources(this.IM_EditLayoutList, "IM_EditLayoutList");
      this.IM_EditLayoutList.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
      this.IM_EditLayoutList.Name = "IM_EditLayoutList";
      this.IM_EditLayoutList.Click += new System.EventHandler(this.IM_EditLayoutList_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // IM_Language
      // 
      this.IM_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.IM_Language.Items.AddRange(new object[] {
            resources.GetString("IM_Language.Items")});
      this.IM_Language.Name = "IM_Language";
      resources.ApplyResources(this.IM_Language, "IM_Language");
      this.IM_Language.SelectedIndexChanged += new System.EventHandler(this.IM_Language_SelectedIndexChanged);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.Image = global::CalcEditor.Properties.Resources.Zoom_32x32;
      this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
      this.toolStripLabel1.Name = "toolStripLabel1";
      resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
      // 
      // IM_Zoom
      // 
      this.IM_Zoom.Items.AddRange(new object[] {
            resources.GetString("IM_Zoom.Items"),
            resources.GetString("IM_Zoom.Items1"),
            resources.GetString("IM_Zoom.Items2"),
            resources.GetString("IM_Zoom.Items3"),
            resources.GetString("IM_Zoom.Items4"),
            resources.GetString("IM_Zoom.Items5"),
            resources.GetString("IM_Zoom.Items6"),
            resources.GetString("IM_Zoom.Items7")});
      this.IM_Zoom.Name = "IM_Zoom";
      resources.ApplyResources(this.IM_Zoom, "IM_Zoom");
      this.IM_Zoom.SelectedIndexChanged += new System.EventHandler(this.IM_Zoom_SelectedIndexChanged);
      this.IM_Zoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IM_Zoom_KeyDown);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // TPreview
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.EQ);
      this.Controls.Add(this.TopPanel);
      this.Controls.Add(this.PreviewIconMenu);
      this.Name = "TPreview";
      this.EQ.ResumeLayout(false);
      this.TopPanel.ResumeLayout(false);
      this.TopPanel.PerformLayout();
      this.Panel_Style.ResumeLayout(false);
      this.Panel_ColBlock.ResumeLayout(false);
      this.Panel_ColBlock.PerformLayout();
      this.Panel_Eq.ResumeLayout(false);
      this.Panel_Eq.PerformLayout();
      this.Panel_VC.ResumeLayout(false);
      this.Panel_VC.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.Numeric_YPos)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Numeric_XPos)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Numeric_FontSize)).EndInit();
      this.PreviewIconMenu.ResumeLayout(false);
      this.PreviewIconMenu.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private ControlsLibrary.TOutputPanel EQ;
    private System.Windows.Forms.Label BorderLabel;
    private System.Windows.Forms.Panel TopPanel;
    private System.Windows.Forms.Panel Panel_Eq;
    private System.Windows.Forms.CheckBox CHB_Result;
    private System.Windows.Forms.CheckBox CHB_Subst;
    private System.Windows.Forms.CheckBox CHB_Formula;
    private System.Windows.Forms.Panel Panel_VC;
    private System.Windows.Forms.Button BTN_BlockAlign;
    private System.Windows.Forms.Button BTN_Italic;
    private System.Windows.Forms.Button BTN_OnRow;
    private System.Windows.Forms.CheckBox CHB_Visible;
    private System.Windows.Forms.Button BTN_Free;
    private System.Windows.Forms.Button BTN_Underline;
    private System.Windows.Forms.ComboBox VertAlignList;
    private System.Windows.Forms.ComboBox HorAlignList;
    private System.Windows.Forms.Button BTN_Bold;
    private System.Windows.Forms.Label L_Y;
    private System.Windows.Forms.Label L_X;
    private System.Windows.Forms.NumericUpDown Numeric_YPos;
    private System.Windows.Forms.NumericUpDown Numeric_XPos;
    public System.Windows.Forms.NumericUpDown Numeric_FontSize;
    public System.Windows.Forms.ComboBox FontList;
    private System.Windows.Forms.Button BTN_CopyProperties;
    private System.Windows.Forms.CheckBox CHB_Wrap;
    private System.Windows.Forms.CheckBox CHB_DrawBorders;
    private System.Windows.Forms.Button BTN_CopyFormat;
    private System.Windows.Forms.ToolStrip PreviewIconMenu;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private ControlsLibrary.TLayoutCombo IM_LayoutList;
    private System.Windows.Forms.ToolStripButton IM_EditLayoutList;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripComboBox IM_Language;
    private System.Windows.Forms.ToolTip BTN_ToolTip;
    private System.Windows.Forms.Button BTN_DeleteFormating;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.Panel Panel_Style;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    private System.Windows.Forms.ToolStripComboBox IM_Zoom;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ComboBox CB_DrawStyle;
    private System.Windows.Forms.ToolStripSplitButton IM_Refresh;
    private System.Windows.Forms.ToolStripMenuItem IM_Run;
    private System.Windows.Forms.ToolStripMenuItem IM_RunWithDebugger;
    private System.Windows.Forms.CheckBox CHB_NormRef;
    private System.Windows.Forms.Panel Panel_ColBlock;
    private System.Windows.Forms.CheckBox CHB_ColBlock_DrawCaption;
  }
}
