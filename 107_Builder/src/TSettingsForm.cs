/*
 * A modal settings dialog that copies values from Settings.Default into its controls, shows
 * itself, and writes them back and saves only when the user confirms. MyShow fixes the order:
 * SetUpDialog fills the controls, ShowDialog runs, and ReadDialog runs only on OK. While autosave
 * is on, SetOKEnabled keeps OK disabled until the autosave folder exists, and it colours the
 * folder box to match. The autosave checkbox and folder-text handlers both call it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Builder.Properties;
using ControlsLibrary;
using Equations4;

namespace Builder
{
    /// <summary>
    /// Summary description for TSettingsForm.
    /// </summary>
    public class TSettingsForm : Form
    {
        private IContainer components;
        private CheckBox CHB_CreateBackups;
        /// <summary>
        /// This box is read-only, so users change it only through BTN_GetFolder. Each change
        /// re-runs SetOKEnabled through TextChanged.
        /// </summary>
        private TextBox AutosaveFolder;
        private FolderBrowserDialog FolderDialog;
        private ComboBox Combo_Language;
        private CheckBox CHB_Autosave;
        private NumericUpDown AutosavePeriod;
        private Label label1;
        private Label label3;
        private Label label4;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button BTN_GetFolder;
        private Label label2;
        private Button BTN_OK;
        private Button BTN_Cancel;
        private GroupBox groupBox3;
        private Label label6;
        private NumericUpDown Num_PageWidth;
        private Label label5;
        private GroupBox groupBox4;
        private ComboBox CB_DrawStyle;
        private Label label8;
        private Label label7;
        private NumericUpDown AutosaveDeletePeriod;
        private Label label9;
        private Panel panel1;
        private CheckBox CHB_DialogInputChange;
        private GroupBox GB_MergingTool;
        private Button BTN_Comparator;
        private TextBox TB_TraceComparator;
        private Label label11;
        private OpenFileDialog OpenDialog;
        private CheckBox CHB_TranslateOnlyTextsWithConstant;
        private CheckBox CHB_SaveVarValuesToCLS;
        private NumericUpDown Num_WhileMaxIterations;
        private Label label10;
        private CheckBox CHB_CompileCLC;
        private CheckBox CHB_ShowIntellisenseAutomatically;
        private GroupBox GB_TORTETRA;
        private TextBox TB_AuthorID;
        private Label label12;

        public TSettingsForm()
        {
            InitializeComponent();
            // Removes the resource strings the designer added, so the list holds only
            // TComboboxItem entries, each carrying the IETF tag that ReadDialog stores.
            Combo_Language.Items.Clear();
            foreach (string item in Constants.DefinedLanguages)
            {
                System.Globalization.CultureInfo lCulture = new System.Globalization.CultureInfo(item);
                Combo_Language.Items.Add(new TComboboxItem(lCulture.EnglishName, lCulture.IetfLanguageTag));
            }
        }

        /// <summary>
        /// Returns true only after OK. On Cancel, Settings.Default is left untouched and nothing is
        /// saved.
        /// </summary>
        public bool MyShow()
        {
            SetUpDialog();
            if (ShowDialog() != DialogResult.OK)
                return false;
            ReadDialog();
            return true;
        }

        private void SetUpDialog()
        {
            // FindString matches the start of item text against the current UI culture's English
            // name. With no match it returns -1, which leaves nothing selected, and ReadDialog
            // then stores "en-US".
            Combo_Language.SelectedIndex = Combo_Language.FindString(System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName);
            CHB_DialogInputChange.Checked = Settings.Default.DialogInputChange;
            CHB_TranslateOnlyTextsWithConstant.Checked = Settings.Default.TranslateOnlyTextsWithConstant;
            CHB_SaveVarValuesToCLS.Checked = Settings.Default.SaveVarValuesToCLS;
            Num_PageWidth.Value = Settings.Default.PageWidth;
            Num_WhileMaxIterations.Value = Settings.Default.MaxWhileIterations;
            CHB_CreateBackups.Checked = Settings.Default.CreateBackups;
            CHB_Autosave.Checked = Settings.Default.AutosaveCLS;
            CHB_CompileCLC.Checked = Settings.Default.CompileCLC;
            CHB_ShowIntellisenseAutomatically.Checked = Settings.Default.ShowIntelliSenseAutomatically;
            // The stored index must be -1 or 0–4, since the list has five items. Any other value
            // makes the SelectedIndex setter throw.
            CB_DrawStyle.SelectedIndex = Settings.Default.DefaultDrawStyle;
            // NumericUpDown.Value throws if the stored value lies outside the designer range,
            // which for this control is 60–900.
            AutosavePeriod.Value = Settings.Default.AutosavePeriod;
            AutosaveDeletePeriod.Value = Settings.Default.AutosaveDeletePeriod;
            AutosaveFolder.Text = Settings.Default.AutosaveFolder;
            TB_TraceComparator.Text = Settings.Default.TraceComparator;
            // visiblie, jen pokud je to TORTETRA-developer
            GB_TORTETRA.Visible = Constants.IsTortetraDeveloper;
            TB_AuthorID.Text = Settings.Default.AuthorID;
            // An empty stored folder falls back to an Autosaves folder under the user data folder.
            // That folder is created here so the existence check in SetOKEnabled passes.
            if (AutosaveFolder.Text == "")
            {
                AutosaveFolder.Text = Constants.UserDataFolder + "Autosaves";
                if (!Directory.Exists(AutosaveFolder.Text))
                    Directory.CreateDirectory(AutosaveFolder.Text);
            }
            // Called directly because the assignments above may not change anything and so may
            // raise no event. For example, autosave is already checked by the designer default.
            SetOKEnabled();
        }

        private void ReadDialog()
        {
            Settings.Default.LanguageCode = Combo_Language.SelectedItem is TComboboxItem ? (Combo_Language.SelectedItem as TComboboxItem).Value.ToString() : "en-US";
            Settings.Default.DialogInputChange = CHB_DialogInputChange.Checked;
            Settings.Default.TranslateOnlyTextsWithConstant = CHB_TranslateOnlyTextsWithConstant.Checked;
            Settings.Default.SaveVarValuesToCLS = CHB_SaveVarValuesToCLS.Checked;
            Settings.Default.PageWidth = Num_PageWidth.Value;
            Settings.Default.CreateBackups = CHB_CreateBackups.Checked;
            Settings.Default.AutosaveCLS = CHB_Autosave.Checked;
            Settings.Default.CompileCLC = CHB_CompileCLC.Checked;
            Settings.Default.AutosavePeriod = (int)AutosavePeriod.Value;
            Settings.Default.AutosaveDeletePeriod = (int)AutosaveDeletePeriod.Value;
            // Appends a trailing backslash when one is missing, so "C:\Data" is stored as
            // "C:\Data\" and a stored path never lacks it.
            Settings.Default.AutosaveFolder = AutosaveFolder.Text + (AutosaveFolder.Text.EndsWith("\\") ? "" : "\\");
            Settings.Default.TraceComparator = TB_TraceComparator.Text;
            Settings.Default.MaxWhileIterations = (int)Num_WhileMaxIterations.Value;
            Settings.Default.ShowIntelliSenseAutomatically = CHB_ShowIntellisenseAutomatically.Checked;
            Settings.Default.DefaultDrawStyle = Convert.ToByte(CB_DrawStyle.SelectedIndex);
            // The chained assignment gives the setting and VCID.AuthorID the same text.
            Settings.Default.AuthorID = VCID.AuthorID = TB_AuthorID.Text;
            Settings.Default.Save();
            // Settings keep the raw combo index so SetUpDialog can restore the exact choice.
            // eDrawStyle gets a folded value: indices 0–2 pass through, and 3 and 4 drop by 2. For
            // example, index 4 becomes 2.
            TVCSet.DefaultDrawStyle = (eDrawStyle)(byte)(CB_DrawStyle.SelectedIndex - (CB_DrawStyle.SelectedIndex >= 3 ? 2 : 0));
        }

        /// <summary>
        /// The period, delete-period, folder and browse controls follow the checkbox together. OK
        /// is then re-evaluated, since turning autosave off removes the folder requirement.
        /// </summary>
        private void CHB_Autosave_CheckedChanged(object sender, EventArgs e)
        {
            AutosavePeriod.Enabled = CHB_Autosave.Checked;
            AutosaveDeletePeriod.Enabled = CHB_Autosave.Checked;
            AutosaveFolder.Enabled = CHB_Autosave.Checked;
            BTN_GetFolder.Enabled = CHB_Autosave.Checked;
            SetOKEnabled();
        }

        private void AutosaveFolder_TextChanged(object sender, EventArgs e)
        {
            SetOKEnabled();
        }

        private void SetOKEnabled()
        {
            // OK is enabled when autosave is off or the folder exists. For example, autosave on
            // with a deleted folder disables OK and paints the box red.
            BTN_OK.Enabled = !CHB_Autosave.Checked || Directory.Exists(AutosaveFolder.Text);
            if (CHB_Autosave.Checked)
                AutosaveFolder.BackColor = BTN_OK.Enabled ? Color.LightGreen : Color.Red;
            else
                AutosaveFolder.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// The browser opens at the current folder. A confirmed choice changes the text and
        /// triggers SetOKEnabled.
        /// </summary>
        private void BTN_GetFolder_Click(object sender, EventArgs e)
        {
            FolderDialog.SelectedPath = AutosaveFolder.Text;
            if (FolderDialog.ShowDialog() == DialogResult.OK)
                AutosaveFolder.Text = FolderDialog.SelectedPath;
        }


        /// <summary>
        /// The picked file path goes into the read-only box, whose TextChanged handler recolours
        /// it.
        /// </summary>
        private void BTN_Comparator_Click(object sender, EventArgs e)
        {
            if (OpenDialog.ShowDialog() == DialogResult.OK)
                TB_TraceComparator.Text = OpenDialog.FileName;
        }

        private void TB_TraceComparator_TextChanged(object sender, EventArgs e)
        {
            // Only the colour reflects whether the file exists. OK is not blocked by a missing
            // comparator.
            TB_TraceComparator.BackColor = File.Exists(TB_TraceComparator.Text) ? Color.LightGreen : Color.Red;
        }

        private void TB_AuthorID_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling validation keeps focus in the box until it holds exactly three
            // characters, so an empty box fails too. The designer sets the box to force input to
            // upper case.
            e.Cancel = TB_AuthorID.Text.Length != 3;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized resources and wires the handlers. It sets the
        /// ranges AutosavePeriod 60–900 in steps of 30, delete period 0–90, while iterations
        /// 0–100000000 and page width 0–999. Each BeginInit and SuspendLayout is matched by EndInit
        /// and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TSettingsForm));
            this.CHB_CreateBackups = new CheckBox();
            this.AutosaveFolder = new TextBox();
            this.FolderDialog = new FolderBrowserDialog();
            this.Combo_Language = new ComboBox();
            this.CHB_Autosave = new CheckBox();
            this.AutosavePeriod = new NumericUpDown();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.groupBox1 = new GroupBox();
            this.CHB_ShowIntellisenseAutomatically = new CheckBox();
            this.Num_WhileMaxIterations = new NumericUpDown();
            this.label10 = new Label();
            this.CHB_SaveVarValuesToCLS = new CheckBox();
            this.CHB_TranslateOnlyTextsWithConstant = new CheckBox();
            this.CHB_DialogInputChange = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.CHB_CompileCLC = new CheckBox();
            this.label7 = new Label();
            this.AutosaveDeletePeriod = new NumericUpDown();
            this.label9 = new Label();
            this.BTN_GetFolder = new Button();
            this.label2 = new Label();
            this.BTN_OK = new Button();
            this.BTN_Cancel = new Button();
            this.groupBox3 = new GroupBox();
            this.label6 = new Label();
            this.Num_PageWidth = new NumericUpDown();
            this.label5 = new Label();
            this.groupBox4 = new GroupBox();
            this.CB_DrawStyle = new ComboBox();
            this.label8 = new Label();
            this.panel1 = new Panel();
            this.GB_MergingTool = new GroupBox();
            this.BTN_Comparator = new Button();
            this.TB_TraceComparator = new TextBox();
            this.label11 = new Label();
            this.OpenDialog = new OpenFileDialog();
            this.GB_TORTETRA = new GroupBox();
            this.TB_AuthorID = new TextBox();
            this.label12 = new Label();
            ((ISupportInitialize)(this.AutosavePeriod)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.Num_WhileMaxIterations)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.AutosaveDeletePeriod)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.Num_PageWidth)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.GB_MergingTool.SuspendLayout();
            this.GB_TORTETRA.SuspendLayout();
            this.SuspendLayout();
            // 
            // CHB_CreateBackups
            // 
            resources.ApplyResources(this.CHB_CreateBackups, "CHB_CreateBackups");
            this.CHB_CreateBackups.Name = "CHB_CreateBackups";
            this.CHB_CreateBackups.UseVisualStyleBackColor = true;
            // 
            // AutosaveFolder
            // 
            resources.ApplyResources(this.AutosaveFolder, "AutosaveFolder");
            this.AutosaveFolder.BackColor = Color.Red;
            this.AutosaveFolder.Name = "AutosaveFolder";
            this.AutosaveFolder.ReadOnly = true;
            this.AutosaveFolder.TextChanged += new EventHandler(this.AutosaveFolder_TextChanged);
            // 
            // Combo_Language
            // 
            resources.ApplyResources(this.Combo_Language, "Combo_Language");
            this.Combo_Language.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Combo_Language.FormattingEnabled = true;
            this.Combo_Language.Items.AddRange(new object[] {
                resources.GetString("Combo_Language.Items"),
                resources.GetString("Combo_Language.Items1"),
                resources.GetString("Combo_Language.Items2"),
                resources.GetString("Combo_Language.Items3")});
            this.Combo_Language.Name = "Combo_Language";
            this.Combo_Language.Sorted = true;
            // 
            // CHB_Autosave
            // 
            resources.ApplyResources(this.CHB_Autosave, "CHB_Autosave");
            this.CHB_Autosave.Checked = true;
            this.CHB_Autosave.CheckState = CheckState.Checked;
            this.CHB_Autosave.Name = "CHB_Autosave";
            this.CHB_Autosave.UseVisualStyleBackColor = true;
            this.CHB_Autosave.CheckedChanged += new EventHandler(this.CHB_Autosave_CheckedChanged);
            // 
            // AutosavePeriod
            // 
            resources.ApplyResources(this.AutosavePeriod, "AutosavePeriod");
            this.AutosavePeriod.Increment = 30M;
            this.AutosavePeriod.Maximum = 900M;
            this.AutosavePeriod.Minimum = 60M;
            this.AutosavePeriod.Name = "AutosavePeriod";
            this.AutosavePeriod.Value = 300M;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CHB_ShowIntellisenseAutomatically);
            this.groupBox1.Controls.Add(this.Num_WhileMaxIterations);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.CHB_SaveVarValuesToCLS);
            this.groupBox1.Controls.Add(this.CHB_TranslateOnlyTextsWithConstant);
            this.groupBox1.Controls.Add(this.CHB_DialogInputChange);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.Combo_Language);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // CHB_ShowIntellisenseAutomatically
            // 
            resources.ApplyResources(this.CHB_ShowIntellisenseAutomatically, "CHB_ShowIntellisenseAutomatically");
            this.CHB_ShowIntellisenseAutomatically.Name = "CHB_ShowIntellisenseAutomatically";
            this.CHB_ShowIntellisenseAutomatically.UseVisualStyleBackColor = true;
            // 
            // Num_WhileMaxIterations
            // 
            resources.ApplyResources(this.Num_WhileMaxIterations, "Num_WhileMaxIterations");
            this.Num_WhileMaxIterations.Increment = 1000M;
            this.Num_WhileMaxIterations.Maximum = 100000000M;
            this.Num_WhileMaxIterations.Name = "Num_WhileMaxIterations";
            this.Num_WhileMaxIterations.Value = 10000M;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // CHB_SaveVarValuesToCLS
            // 
            resources.ApplyResources(this.CHB_SaveVarValuesToCLS, "CHB_SaveVarValuesToCLS");
            this.CHB_SaveVarValuesToCLS.Name = "CHB_SaveVarValuesToCLS";
            this.CHB_SaveVarValuesToCLS.UseVisualStyleBackColor = true;
            // 
            // CHB_TranslateOnlyTextsWithConstant
            // 
            resources.ApplyResources(this.CHB_TranslateOnlyTextsWithConstant, "CHB_TranslateOnlyTextsWithConstant");
            this.CHB_TranslateOnlyTextsWithConstant.Name = "CHB_TranslateOnlyTextsWithConstant";
            this.CHB_TranslateOnlyTextsWithConstant.UseVisualStyleBackColor = true;
            // 
            // CHB_DialogInputChange
            // 
            resources.ApplyResources(this.CHB_DialogInputChange, "CHB_DialogInputChange");
            this.CHB_DialogInputChange.Name = "CHB_DialogInputChange";
            this.CHB_DialogInputChange.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CHB_CompileCLC);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.AutosaveDeletePeriod);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.BTN_GetFolder);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.CHB_CreateBackups);
            this.groupBox2.Controls.Add(this.AutosaveFolder);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.CHB_Autosave);
            this.groupBox2.Controls.Add(this.AutosavePeriod);
            this.groupBox2.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // CHB_CompileCLC
            // 
            resources.ApplyResources(this.CHB_CompileCLC, "CHB_CompileCLC");
            this.CHB_CompileCLC.Name = "CHB_CompileCLC";
            this.CHB_CompileCLC.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // AutosaveDeletePeriod
            // 
            resources.ApplyResources(this.AutosaveDeletePeriod, "AutosaveDeletePeriod");
            this.AutosaveDeletePeriod.Maximum = 90M;
            this.AutosaveDeletePeriod.Name = "AutosaveDeletePeriod";
            this.AutosaveDeletePeriod.Value = 14M;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // BTN_GetFolder
            // 
            resources.ApplyResources(this.BTN_GetFolder, "BTN_GetFolder");
            this.BTN_GetFolder.Name = "BTN_GetFolder";
            this.BTN_GetFolder.UseVisualStyleBackColor = true;
            this.BTN_GetFolder.Click += new EventHandler(this.BTN_GetFolder_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // BTN_OK
            // 
            this.BTN_OK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.BTN_OK, "BTN_OK");
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.UseVisualStyleBackColor = true;
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.BTN_Cancel, "BTN_Cancel");
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.Num_PageWidth);
            this.groupBox3.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // Num_PageWidth
            // 
            resources.ApplyResources(this.Num_PageWidth, "Num_PageWidth");
            this.Num_PageWidth.Increment = 10M;
            this.Num_PageWidth.Maximum = 999M;
            this.Num_PageWidth.Name = "Num_PageWidth";
            this.Num_PageWidth.Value = 160M;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.CB_DrawStyle);
            this.groupBox4.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // CB_DrawStyle
            // 
            resources.ApplyResources(this.CB_DrawStyle, "CB_DrawStyle");
            this.CB_DrawStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_DrawStyle.FormattingEnabled = true;
            this.CB_DrawStyle.Items.AddRange(new object[] {
                resources.GetString("CB_DrawStyle.Items"),
                resources.GetString("CB_DrawStyle.Items1"),
                resources.GetString("CB_DrawStyle.Items2"),
                resources.GetString("CB_DrawStyle.Items3"),
                resources.GetString("CB_DrawStyle.Items4")});
            this.CB_DrawStyle.Name = "CB_DrawStyle";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BTN_OK);
            this.panel1.Controls.Add(this.BTN_Cancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // GB_MergingTool
            // 
            this.GB_MergingTool.Controls.Add(this.BTN_Comparator);
            this.GB_MergingTool.Controls.Add(this.TB_TraceComparator);
            this.GB_MergingTool.Controls.Add(this.label11);
            resources.ApplyResources(this.GB_MergingTool, "GB_MergingTool");
            this.GB_MergingTool.Name = "GB_MergingTool";
            this.GB_MergingTool.TabStop = false;
            // 
            // BTN_Comparator
            // 
            resources.ApplyResources(this.BTN_Comparator, "BTN_Comparator");
            this.BTN_Comparator.Name = "BTN_Comparator";
            this.BTN_Comparator.UseVisualStyleBackColor = true;
            this.BTN_Comparator.Click += new EventHandler(this.BTN_Comparator_Click);
            // 
            // TB_TraceComparator
            // 
            resources.ApplyResources(this.TB_TraceComparator, "TB_TraceComparator");
            this.TB_TraceComparator.BackColor = Color.Red;
            this.TB_TraceComparator.Name = "TB_TraceComparator";
            this.TB_TraceComparator.ReadOnly = true;
            this.TB_TraceComparator.TextChanged += new EventHandler(this.TB_TraceComparator_TextChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // OpenDialog
            // 
            resources.ApplyResources(this.OpenDialog, "OpenDialog");
            // 
            // GB_TORTETRA
            // 
            this.GB_TORTETRA.Controls.Add(this.TB_AuthorID);
            this.GB_TORTETRA.Controls.Add(this.label12);
            resources.ApplyResources(this.GB_TORTETRA, "GB_TORTETRA");
            this.GB_TORTETRA.Name = "GB_TORTETRA";
            this.GB_TORTETRA.TabStop = false;
            // 
            // TB_AuthorID
            // 
            resources.ApplyResources(this.TB_AuthorID, "TB_AuthorID");
            this.TB_AuthorID.BackColor = SystemColors.Window;
            this.TB_AuthorID.CharacterCasing = CharacterCasing.Upper;
            this.TB_AuthorID.Name = "TB_AuthorID";
            this.TB_AuthorID.Validating += new CancelEventHandler(this.TB_AuthorID_Validating);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // TSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.GB_TORTETRA);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.GB_MergingTool);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "TSettingsForm";
            ((ISupportInitialize)(this.AutosavePeriod)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.Num_WhileMaxIterations)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.AutosaveDeletePeriod)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.Num_PageWidth)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.GB_MergingTool.ResumeLayout(false);
            this.GB_MergingTool.PerformLayout();
            this.GB_TORTETRA.ResumeLayout(false);
            this.GB_TORTETRA.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
