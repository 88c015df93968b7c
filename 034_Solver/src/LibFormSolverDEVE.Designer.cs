namespace Solver
{
  partial class LibFormSolverDEVE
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibFormSolverDEVE));
      this.comboBox_file_ee = new System.Windows.Forms.ComboBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.comboBox_spec = new System.Windows.Forms.ComboBox();
      this.comboBox_lang = new System.Windows.Forms.ComboBox();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPageEvent = new System.Windows.Forms.TabPage();
      this.listBoxEvent = new System.Windows.Forms.ListBox();
      this.tabPageMessage = new System.Windows.Forms.TabPage();
      this.listBoxMessage = new System.Windows.Forms.ListBox();
      this.tabPageTrace = new System.Windows.Forms.TabPage();
      this.listBoxTrace = new System.Windows.Forms.ListBox();
      this.buttonClear = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.groupBoxContent = new System.Windows.Forms.GroupBox();
      this.checkBoxNoDlg = new System.Windows.Forms.CheckBox();
      this.comboBoxName = new System.Windows.Forms.ComboBox();
      this.label_solved = new System.Windows.Forms.Label();
      this.label_prg_dir = new System.Windows.Forms.Label();
      this.label_work_dir = new System.Windows.Forms.Label();
      this.label_system = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.button_EditContentOfFileEE = new System.Windows.Forms.Button();
      this.button_show_nonlinear_graph = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.button_find_file = new System.Windows.Forms.Button();
      this.button_save_file_as = new System.Windows.Forms.Button();
      this.button_delete_file_ee = new System.Windows.Forms.Button();
      this.groupBoxSolver = new System.Windows.Forms.GroupBox();
      this.button_START_SOLVER = new System.Windows.Forms.Button();
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.groupBoxSolverEvents = new System.Windows.Forms.GroupBox();
      this.button_show_data_table = new System.Windows.Forms.Button();
      this.tabControl1.SuspendLayout();
      this.tabPageEvent.SuspendLayout();
      this.tabPageMessage.SuspendLayout();
      this.tabPageTrace.SuspendLayout();
      this.groupBoxContent.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.groupBoxSolver.SuspendLayout();
      this.menuStrip1.SuspendLayout();
      this.groupBoxSolverEvents.SuspendLayout();
      this.SuspendLayout();
      // 
      // comboBox_file_ee
      // 
      this.comboBox_file_ee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBox_file_ee.FormattingEnabled = true;
      this.comboBox_file_ee.Location = new System.Drawing.Point(6, 19);
      this.comboBox_file_ee.Name = "comboBox_file_ee";
      this.comboBox_file_ee.Size = new System.Drawing.Size(354, 21);
      this.comboBox_file_ee.TabIndex = 1;
      this.comboBox_file_ee.SelectedIndexChanged += new System.EventHandler(this.comboBox_file_ee_SelectedIndexChanged);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(105, 16);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(76, 13);
      this.label6.TabIndex = 0;
      this.label6.Text = "Spec. of calc.:";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(201, 16);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(61, 13);
      this.label7.TabIndex = 0;
      this.label7.Text = "Language :";
      // 
      // comboBox_spec
      // 
      this.comboBox_spec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_spec.FormattingEnabled = true;
      this.comboBox_spec.Location = new System.Drawing.Point(108, 32);
      this.comboBox_spec.Name = "comboBox_spec";
      this.comboBox_spec.Size = new System.Drawing.Size(90, 21);
      this.comboBox_spec.TabIndex = 1;
      // 
      // comboBox_lang
      // 
      this.comboBox_lang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_lang.FormattingEnabled = true;
      this.comboBox_lang.Location = new System.Drawing.Point(204, 32);
      this.comboBox_lang.Name = "comboBox_lang";
      this.comboBox_lang.Size = new System.Drawing.Size(90, 21);
      this.comboBox_lang.TabIndex = 2;
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl1.Controls.Add(this.tabPageEvent);
      this.tabControl1.Controls.Add(this.tabPageMessage);
      this.tabControl1.Controls.Add(this.tabPageTrace);
      this.tabControl1.Location = new System.Drawing.Point(6, 19);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(366, 91);
      this.tabControl1.TabIndex = 23;
      // 
      // tabPageEvent
      // 
      this.tabPageEvent.Controls.Add(this.listBoxEvent);
      this.tabPageEvent.Location = new System.Drawing.Point(4, 22);
      this.tabPageEvent.Name = "tabPageEvent";
      this.tabPageEvent.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageEvent.Size = new System.Drawing.Size(358, 65);
      this.tabPageEvent.TabIndex = 0;
      this.tabPageEvent.Text = "Event";
      this.tabPageEvent.UseVisualStyleBackColor = true;
      // 
      // listBoxEvent
      // 
      this.listBoxEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listBoxEvent.FormattingEnabled = true;
      this.listBoxEvent.Location = new System.Drawing.Point(3, 6);
      this.listBoxEvent.Name = "listBoxEvent";
      this.listBoxEvent.Size = new System.Drawing.Size(352, 56);
      this.listBoxEvent.TabIndex = 24;
      // 
      // tabPageMessage
      // 
      this.tabPageMessage.Controls.Add(this.listBoxMessage);
      this.tabPageMessage.Location = new System.Drawing.Point(4, 22);
      this.tabPageMessage.Name = "tabPageMessage";
      this.tabPageMessage.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageMessage.Size = new System.Drawing.Size(358, 65);
      this.tabPageMessage.TabIndex = 1;
      this.tabPageMessage.Text = "Message";
      this.tabPageMessage.UseVisualStyleBackColor = true;
      // 
      // listBoxMessage
      // 
      this.listBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listBoxMessage.FormattingEnabled = true;
      this.listBoxMessage.Location = new System.Drawing.Point(3, 6);
      this.listBoxMessage.Name = "listBoxMessage";
      this.listBoxMessage.Size = new System.Drawing.Size(352, 56);
      this.listBoxMessage.TabIndex = 1;
      // 
      // tabPageTrace
      // 
      this.tabPageTrace.Controls.Add(this.listBoxTrace);
      this.tabPageTrace.Location = new System.Drawing.Point(4, 22);
      this.tabPageTrace.Name = "tabPageTrace";
      this.tabPageTrace.Size = new System.Drawing.Size(358, 65);
      this.tabPageTrace.TabIndex = 2;
      this.tabPageTrace.Text = "Trace";
      this.tabPageTrace.UseVisualStyleBackColor = true;
      // 
      // listBoxTrace
      // 
      this.listBoxTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listBoxTrace.FormattingEnabled = true;
      this.listBoxTrace.Location = new System.Drawing.Point(3, 6);
      this.listBoxTrace.Name = "listBoxTrace";
      this.listBoxTrace.Size = new System.Drawing.Size(352, 56);
      this.listBoxTrace.TabIndex = 1;
      // 
      // buttonClear
      // 
      this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonClear.Location = new System.Drawing.Point(313, 116);
      this.buttonClear.Name = "buttonClear";
      this.buttonClear.Size = new System.Drawing.Size(55, 23);
      this.buttonClear.TabIndex = 24;
      this.buttonClear.Text = "Clear";
      this.buttonClear.UseVisualStyleBackColor = true;
      this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 16);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(47, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "System :";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(6, 35);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(82, 13);
      this.label3.TabIndex = 2;
      this.label3.Text = "Name ( .PRO ) :";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(6, 59);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(67, 13);
      this.label4.TabIndex = 4;
      this.label4.Text = "Working dir.:";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(6, 72);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(72, 13);
      this.label5.TabIndex = 4;
      this.label5.Text = "Program. dir. :";
      // 
      // groupBoxContent
      // 
      this.groupBoxContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxContent.Controls.Add(this.checkBoxNoDlg);
      this.groupBoxContent.Controls.Add(this.comboBoxName);
      this.groupBoxContent.Controls.Add(this.label_solved);
      this.groupBoxContent.Controls.Add(this.label_prg_dir);
      this.groupBoxContent.Controls.Add(this.label_work_dir);
      this.groupBoxContent.Controls.Add(this.label_system);
      this.groupBoxContent.Controls.Add(this.label8);
      this.groupBoxContent.Controls.Add(this.label1);
      this.groupBoxContent.Controls.Add(this.label5);
      this.groupBoxContent.Controls.Add(this.label4);
      this.groupBoxContent.Controls.Add(this.label3);
      this.groupBoxContent.Controls.Add(this.button_EditContentOfFileEE);
      this.groupBoxContent.Controls.Add(this.label2);
      this.groupBoxContent.Location = new System.Drawing.Point(6, 100);
      this.groupBoxContent.Name = "groupBoxContent";
      this.groupBoxContent.Size = new System.Drawing.Size(366, 122);
      this.groupBoxContent.TabIndex = 4;
      this.groupBoxContent.TabStop = false;
      this.groupBoxContent.Text = "Content";
      // 
      // checkBoxNoDlg
      // 
      this.checkBoxNoDlg.AutoSize = true;
      this.checkBoxNoDlg.Enabled = false;
      this.checkBoxNoDlg.Location = new System.Drawing.Point(102, 85);
      this.checkBoxNoDlg.Name = "checkBoxNoDlg";
      this.checkBoxNoDlg.Size = new System.Drawing.Size(15, 14);
      this.checkBoxNoDlg.TabIndex = 21;
      this.checkBoxNoDlg.UseVisualStyleBackColor = true;
      // 
      // comboBoxName
      // 
      this.comboBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxName.FormattingEnabled = true;
      this.comboBoxName.Location = new System.Drawing.Point(102, 35);
      this.comboBoxName.Name = "comboBoxName";
      this.comboBoxName.Size = new System.Drawing.Size(90, 21);
      this.comboBoxName.TabIndex = 20;
      this.comboBoxName.SelectedIndexChanged += new System.EventHandler(this.comboBoxName_SelectedIndexChanged);
      // 
      // label_solved
      // 
      this.label_solved.AutoSize = true;
      this.label_solved.Location = new System.Drawing.Point(99, 98);
      this.label_solved.Name = "label_solved";
      this.label_solved.Size = new System.Drawing.Size(66, 13);
      this.label_solved.TabIndex = 19;
      this.label_solved.Text = "label_solved";
      // 
      // label_prg_dir
      // 
      this.label_prg_dir.AutoSize = true;
      this.label_prg_dir.Location = new System.Drawing.Point(99, 72);
      this.label_prg_dir.Name = "label_prg_dir";
      this.label_prg_dir.Size = new System.Drawing.Size(67, 13);
      this.label_prg_dir.TabIndex = 19;
      this.label_prg_dir.Text = "label_prg_dir";
      // 
      // label_work_dir
      // 
      this.label_work_dir.AutoSize = true;
      this.label_work_dir.Location = new System.Drawing.Point(100, 59);
      this.label_work_dir.Name = "label_work_dir";
      this.label_work_dir.Size = new System.Drawing.Size(75, 13);
      this.label_work_dir.TabIndex = 19;
      this.label_work_dir.Text = "label_work_dir";
      // 
      // label_system
      // 
      this.label_system.AutoSize = true;
      this.label_system.Location = new System.Drawing.Point(99, 16);
      this.label_system.Name = "label_system";
      this.label_system.Size = new System.Drawing.Size(67, 13);
      this.label_system.TabIndex = 19;
      this.label_system.Text = "label_system";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(7, 98);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(46, 13);
      this.label8.TabIndex = 4;
      this.label8.Text = "Solved :";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 85);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(58, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "No dialog.:";
      // 
      // button_EditContentOfFileEE
      // 
      this.button_EditContentOfFileEE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.button_EditContentOfFileEE.Location = new System.Drawing.Point(307, 11);
      this.button_EditContentOfFileEE.Name = "button_EditContentOfFileEE";
      this.button_EditContentOfFileEE.Size = new System.Drawing.Size(55, 23);
      this.button_EditContentOfFileEE.TabIndex = 0;
      this.button_EditContentOfFileEE.Text = "Edit...";
      this.button_EditContentOfFileEE.UseVisualStyleBackColor = true;
      this.button_EditContentOfFileEE.Click += new System.EventHandler(this.button_EditContentOfFileEE_Click);
      // 
      // button_show_nonlinear_graph
      // 
      this.button_show_nonlinear_graph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.button_show_nonlinear_graph.Enabled = false;
      this.button_show_nonlinear_graph.Location = new System.Drawing.Point(9, 116);
      this.button_show_nonlinear_graph.Name = "button_show_nonlinear_graph";
      this.button_show_nonlinear_graph.Size = new System.Drawing.Size(90, 23);
      this.button_show_nonlinear_graph.TabIndex = 27;
      this.button_show_nonlinear_graph.Text = "Show Graph...";
      this.button_show_nonlinear_graph.UseVisualStyleBackColor = true;
      this.button_show_nonlinear_graph.Click += new System.EventHandler(this.button_show_nonlinear_graph_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox2.Controls.Add(this.groupBox5);
      this.groupBox2.Controls.Add(this.groupBoxContent);
      this.groupBox2.Location = new System.Drawing.Point(12, 27);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(378, 228);
      this.groupBox2.TabIndex = 29;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "File EE$";
      // 
      // groupBox5
      // 
      this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox5.Controls.Add(this.comboBox_file_ee);
      this.groupBox5.Controls.Add(this.button_find_file);
      this.groupBox5.Controls.Add(this.button_save_file_as);
      this.groupBox5.Controls.Add(this.button_delete_file_ee);
      this.groupBox5.Location = new System.Drawing.Point(6, 19);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(366, 75);
      this.groupBox5.TabIndex = 19;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "Filename";
      // 
      // button_find_file
      // 
      this.button_find_file.Location = new System.Drawing.Point(6, 46);
      this.button_find_file.Name = "button_find_file";
      this.button_find_file.Size = new System.Drawing.Size(90, 23);
      this.button_find_file.TabIndex = 0;
      this.button_find_file.Text = "Open File ...";
      this.button_find_file.UseVisualStyleBackColor = true;
      this.button_find_file.Click += new System.EventHandler(this.button_find_file_Click);
      // 
      // button_save_file_as
      // 
      this.button_save_file_as.Location = new System.Drawing.Point(102, 46);
      this.button_save_file_as.Name = "button_save_file_as";
      this.button_save_file_as.Size = new System.Drawing.Size(90, 23);
      this.button_save_file_as.TabIndex = 6;
      this.button_save_file_as.Text = "Save File As ...";
      this.button_save_file_as.UseVisualStyleBackColor = true;
      this.button_save_file_as.Click += new System.EventHandler(this.button_save_file_as_Click);
      // 
      // button_delete_file_ee
      // 
      this.button_delete_file_ee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.button_delete_file_ee.Location = new System.Drawing.Point(305, 46);
      this.button_delete_file_ee.Name = "button_delete_file_ee";
      this.button_delete_file_ee.Size = new System.Drawing.Size(55, 23);
      this.button_delete_file_ee.TabIndex = 6;
      this.button_delete_file_ee.Text = "Delete...";
      this.button_delete_file_ee.UseVisualStyleBackColor = true;
      this.button_delete_file_ee.Click += new System.EventHandler(this.button_delete_file_ee_Click);
      // 
      // groupBoxSolver
      // 
      this.groupBoxSolver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxSolver.BackColor = System.Drawing.SystemColors.Control;
      this.groupBoxSolver.Controls.Add(this.button_START_SOLVER);
      this.groupBoxSolver.Controls.Add(this.label6);
      this.groupBoxSolver.Controls.Add(this.label7);
      this.groupBoxSolver.Controls.Add(this.comboBox_spec);
      this.groupBoxSolver.Controls.Add(this.comboBox_lang);
      this.groupBoxSolver.Location = new System.Drawing.Point(12, 261);
      this.groupBoxSolver.Name = "groupBoxSolver";
      this.groupBoxSolver.Size = new System.Drawing.Size(378, 59);
      this.groupBoxSolver.TabIndex = 0;
      this.groupBoxSolver.TabStop = false;
      this.groupBoxSolver.Text = "Solver";
      // 
      // button_START_SOLVER
      // 
      this.button_START_SOLVER.Location = new System.Drawing.Point(12, 30);
      this.button_START_SOLVER.Name = "button_START_SOLVER";
      this.button_START_SOLVER.Size = new System.Drawing.Size(90, 23);
      this.button_START_SOLVER.TabIndex = 0;
      this.button_START_SOLVER.Text = "START";
      this.button_START_SOLVER.UseVisualStyleBackColor = true;
      this.button_START_SOLVER.Click += new System.EventHandler(this.button_START_SOLVER_Click);
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(399, 24);
      this.menuStrip1.TabIndex = 31;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
      this.fileToolStripMenuItem.Text = "File";
      // 
      // openToolStripMenuItem
      // 
      this.openToolStripMenuItem.Name = "openToolStripMenuItem";
      this.openToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
      this.openToolStripMenuItem.Text = "Open File EE$...";
      this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
      // 
      // saveAsToolStripMenuItem
      // 
      this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
      this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
      this.saveAsToolStripMenuItem.Text = "Save File EE$ As...";
      this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
      this.exitToolStripMenuItem.Text = "Exit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // groupBoxSolverEvents
      // 
      this.groupBoxSolverEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxSolverEvents.Controls.Add(this.button_show_data_table);
      this.groupBoxSolverEvents.Controls.Add(this.tabControl1);
      this.groupBoxSolverEvents.Controls.Add(this.buttonClear);
      this.groupBoxSolverEvents.Controls.Add(this.button_show_nonlinear_graph);
      this.groupBoxSolverEvents.Location = new System.Drawing.Point(12, 326);
      this.groupBoxSolverEvents.Name = "groupBoxSolverEvents";
      this.groupBoxSolverEvents.Size = new System.Drawing.Size(378, 145);
      this.groupBoxSolverEvents.TabIndex = 32;
      this.groupBoxSolverEvents.TabStop = false;
      this.groupBoxSolverEvents.Text = "Solver Events";
      // 
      // button_show_data_table
      // 
      this.button_show_data_table.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.button_show_data_table.Enabled = false;
      this.button_show_data_table.Location = new System.Drawing.Point(109, 116);
      this.button_show_data_table.Name = "button_show_data_table";
      this.button_show_data_table.Size = new System.Drawing.Size(185, 23);
      this.button_show_data_table.TabIndex = 28;
      this.button_show_data_table.Text = "Show Data Table...";
      this.button_show_data_table.UseVisualStyleBackColor = true;
      this.button_show_data_table.Click += new System.EventHandler(this.button_show_data_table_Click);
      // 
      // LibFormSolverDEVE
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(399, 483);
      this.Controls.Add(this.groupBoxSolverEvents);
      this.Controls.Add(this.groupBoxSolver);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.menuStrip1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip1;
      this.Name = "LibFormSolverDEVE";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSolverDialog_FormClosed);
      this.Load += new System.EventHandler(this.Form1_Load);
      this.Shown += new System.EventHandler(this.FormSolverDialog_Shown);
      this.ResizeEnd += new System.EventHandler(this.LibFormSolverDEVE_ResizeEnd);
      this.tabControl1.ResumeLayout(false);
      this.tabPageEvent.ResumeLayout(false);
      this.tabPageMessage.ResumeLayout(false);
      this.tabPageTrace.ResumeLayout(false);
      this.groupBoxContent.ResumeLayout(false);
      this.groupBoxContent.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox5.ResumeLayout(false);
      this.groupBoxSolver.ResumeLayout(false);
      this.groupBoxSolver.PerformLayout();
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.groupBoxSolverEvents.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ComboBox comboBox_file_ee;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.ComboBox comboBox_spec;
    private System.Windows.Forms.ComboBox comboBox_lang;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPageEvent;
    private System.Windows.Forms.TabPage tabPageMessage;
    private System.Windows.Forms.TabPage tabPageTrace;
    private System.Windows.Forms.ListBox listBoxEvent;
    private System.Windows.Forms.ListBox listBoxMessage;
    private System.Windows.Forms.ListBox listBoxTrace;
    private System.Windows.Forms.Button buttonClear;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.GroupBox groupBoxContent;
    private System.Windows.Forms.Button button_show_nonlinear_graph;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Button button_EditContentOfFileEE;
    private System.Windows.Forms.Label label_prg_dir;
    private System.Windows.Forms.Label label_work_dir;
    private System.Windows.Forms.Label label_system;
    private System.Windows.Forms.Button button_save_file_as;
    private System.Windows.Forms.Button button_find_file;
    private System.Windows.Forms.GroupBox groupBoxSolver;
    private System.Windows.Forms.Button button_delete_file_ee;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.GroupBox groupBoxSolverEvents;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.Button button_START_SOLVER;
    private System.Windows.Forms.Label label_solved;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox comboBoxName;
    private System.Windows.Forms.CheckBox checkBoxNoDlg;
    private System.Windows.Forms.Button button_show_data_table;
  }
}
