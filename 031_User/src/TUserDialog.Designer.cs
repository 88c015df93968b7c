namespace User
{
    partial class TUserDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUserDialog));
            this.Dialog = new ControlsLibrary.TDialog();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_ValueSetDescription = new System.Windows.Forms.ToolStripLabel();
            this.IM_ValueSet = new ControlsLibrary.TExtendedComboBox();
            this.IM_SaveValueSet = new System.Windows.Forms.ToolStripButton();
            this.IM_OpenValueSetManager = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Language = new System.Windows.Forms.ToolStripLabel();
            this.IM_LanguageList = new ControlsLibrary.TExtendedComboBox();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Dialog
            // 
            resources.ApplyResources(this.Dialog, "Dialog");
            this.Dialog.MasterCLC = null;
            this.Dialog.Name = "Dialog";
            // 
            // IconMenu
            // 
            this.IconMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(228)))), ((int)(((byte)(241)))));
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_ValueSetDescription,
            this.IM_ValueSet,
            this.IM_SaveValueSet,
            this.IM_OpenValueSetManager,
            this.toolStripSeparator1,
            this.IM_Language,
            this.IM_LanguageList});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_ValueSetDescription
            // 
            this.IM_ValueSetDescription.Name = "IM_ValueSetDescription";
            resources.ApplyResources(this.IM_ValueSetDescription, "IM_ValueSetDescription");
            // 
            // IM_ValueSet
            // 
            this.IM_ValueSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IM_ValueSet.Items.AddRange(new object[] {
            resources.GetString("IM_ValueSet.Items")});
            this.IM_ValueSet.Name = "IM_ValueSet";
            this.IM_ValueSet.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(this.IM_ValueSet, "IM_ValueSet");
            this.IM_ValueSet.SelectedIndexChanged += new System.EventHandler(this.IM_ValueSet_SelectedIndexChanged);
            // 
            // IM_SaveValueSet
            // 
            this.IM_SaveValueSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_SaveValueSet.Image = global::User.Properties.Resources.saveHS;
            resources.ApplyResources(this.IM_SaveValueSet, "IM_SaveValueSet");
            this.IM_SaveValueSet.Name = "IM_SaveValueSet";
            this.IM_SaveValueSet.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.IM_SaveValueSet.Click += new System.EventHandler(this.IM_SaveValueSet_Click);
            // 
            // IM_OpenValueSetManager
            // 
            this.IM_OpenValueSetManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_OpenValueSetManager.Image = global::User.Properties.Resources.TableHS;
            resources.ApplyResources(this.IM_OpenValueSetManager, "IM_OpenValueSetManager");
            this.IM_OpenValueSetManager.Name = "IM_OpenValueSetManager";
            this.IM_OpenValueSetManager.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.IM_OpenValueSetManager.Click += new System.EventHandler(this.IM_OpenValueSetManager_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // IM_Language
            // 
            this.IM_Language.Name = "IM_Language";
            resources.ApplyResources(this.IM_Language, "IM_Language");
            // 
            // IM_LanguageList
            // 
            this.IM_LanguageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IM_LanguageList.Items.AddRange(new object[] {
            resources.GetString("IM_LanguageList.Items")});
            this.IM_LanguageList.Name = "IM_LanguageList";
            this.IM_LanguageList.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(this.IM_LanguageList, "IM_LanguageList");
            this.IM_LanguageList.SelectedIndexChanged += new System.EventHandler(this.IM_LanguageList_SelectedIndexChanged);
            // 
            // TUserDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Dialog);
            this.Controls.Add(this.IconMenu);
            this.MinimumSize = new System.Drawing.Size(300, 38);
            this.Name = "TUserDialog";
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal ControlsLibrary.TDialog Dialog;
        private System.Windows.Forms.ToolStrip IconMenu;
        private System.Windows.Forms.ToolStripLabel IM_ValueSetDescription;
        private ControlsLibrary.TExtendedComboBox IM_ValueSet;
        private System.Windows.Forms.ToolStripButton IM_SaveValueSet;
        private System.Windows.Forms.ToolStripButton IM_OpenValueSetManager;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel IM_Language;
        private ControlsLibrary.TExtendedComboBox IM_LanguageList;
    }
}
