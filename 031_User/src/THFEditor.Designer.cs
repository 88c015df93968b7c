namespace User
{
    partial class THFEditor
    {
        /// <summary> 
        /// Variable del diseador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estn usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Cdigo generado por el Diseador de componentes

        /// <summary> 
        /// Mtodo necesario para admitir el Diseador. No se puede modificar
        /// el contenido de este mtodo con el editor de cdigo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User.THFEditor));
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_FontList = new System.Windows.Forms.ToolStripComboBox();
            this.IM_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Bold = new System.Windows.Forms.ToolStripButton();
            this.IM_Underline = new System.Windows.Forms.ToolStripButton();
            this.IM_Italic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_FontColor = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_InsertField = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_InsertPicture = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_AlignLeft = new System.Windows.Forms.ToolStripButton();
            this.IM_AlignCenter = new System.Windows.Forms.ToolStripButton();
            this.IM_AlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_AlignSelectionLeft = new System.Windows.Forms.ToolStripButton();
            this.IM_AlignSelectionRight = new System.Windows.Forms.ToolStripButton();
            this.IM_AlignSelectionTop = new System.Windows.Forms.ToolStripButton();
            this.IM_AlignSelectionBotton = new System.Windows.Forms.ToolStripButton();
            this.Numeric_FontSize = new System.Windows.Forms.NumericUpDown();
            this.ColorDlg = new System.Windows.Forms.ColorDialog();
            this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.MainPanel = new THFPanel();
            this.ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CM_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.CM_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.IconMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_FontSize)).BeginInit();
            this.ContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_FontList,
            this.IM_Separator1,
            this.toolStripSeparator2,
            this.IM_Bold,
            this.IM_Underline,
            this.IM_Italic,
            this.toolStripSeparator3,
            this.IM_FontColor,
            this.toolStripSeparator5,
            this.IM_InsertField,
            this.toolStripSeparator4,
            this.IM_InsertPicture,
            this.toolStripSeparator6,
            this.IM_AlignLeft,
            this.IM_AlignCenter,
            this.IM_AlignRight,
            this.toolStripSeparator7,
            this.IM_AlignSelectionLeft,
            this.IM_AlignSelectionRight,
            this.IM_AlignSelectionTop,
            this.IM_AlignSelectionBotton});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            this.IconMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // IM_FontList
            // 
            this.IM_FontList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IM_FontList.Name = "IM_FontList";
            resources.ApplyResources(this.IM_FontList, "IM_FontList");
            this.IM_FontList.SelectedIndexChanged += new System.EventHandler(this.IM_FontList_SelectedIndexChanged);
            // 
            // IM_Separator1
            // 
            this.IM_Separator1.Margin = new System.Windows.Forms.Padding(0, 0, 60, 0);
            this.IM_Separator1.Name = "IM_Separator1";
            resources.ApplyResources(this.IM_Separator1, "IM_Separator1");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // IM_Bold
            // 
            this.IM_Bold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.IM_Bold, "IM_Bold");
            this.IM_Bold.Name = "IM_Bold";
            this.IM_Bold.Click += new System.EventHandler(this.IM_Bold_Click);
            // 
            // IM_Underline
            // 
            this.IM_Underline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.IM_Underline, "IM_Underline");
            this.IM_Underline.Name = "IM_Underline";
            this.IM_Underline.Click += new System.EventHandler(this.IM_Underline_Click);
            // 
            // IM_Italic
            // 
            this.IM_Italic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.IM_Italic, "IM_Italic");
            this.IM_Italic.Name = "IM_Italic";
            this.IM_Italic.Click += new System.EventHandler(this.IM_Italic_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // IM_FontColor
            // 
            this.IM_FontColor.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.IM_FontColor, "IM_FontColor");
            this.IM_FontColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.IM_FontColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.IM_FontColor.Name = "IM_FontColor";
            this.IM_FontColor.DropDownOpening += new System.EventHandler(this.IM_FontColor_DropDownOpening);
            this.IM_FontColor.Click += new System.EventHandler(this.IM_FontColor_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // IM_InsertField
            // 
            this.IM_InsertField.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.IM_InsertField, "IM_InsertField");
            this.IM_InsertField.Name = "IM_InsertField";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // IM_InsertPicture
            // 
            this.IM_InsertPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.IM_InsertPicture, "IM_InsertPicture");
            this.IM_InsertPicture.Name = "IM_InsertPicture";
            this.IM_InsertPicture.Click += new System.EventHandler(this.IM_InsertPicture_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // IM_AlignLeft
            // 
            this.IM_AlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_AlignLeft.Image = global::User.Properties.Resources.AlignLeft;
            resources.ApplyResources(this.IM_AlignLeft, "IM_AlignLeft");
            this.IM_AlignLeft.Name = "IM_AlignLeft";
            this.IM_AlignLeft.Click += new System.EventHandler(this.IM_AlignLeft_Click);
            // 
            // IM_AlignCenter
            // 
            this.IM_AlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_AlignCenter.Image = global::User.Properties.Resources.AlignCenter;
            resources.ApplyResources(this.IM_AlignCenter, "IM_AlignCenter");
            this.IM_AlignCenter.Name = "IM_AlignCenter";
            this.IM_AlignCenter.Click += new System.EventHandler(this.IM_AlignCenter_Click);
            // 
            // IM_AlignRight
            // 
            this.IM_AlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_AlignRight.Image = global::User.Properties.Resources.AlignRight;
            resources.ApplyResources(this.IM_AlignRight, "IM_AlignRight");
            this.IM_AlignRight.Name = "IM_AlignRight";
            this.IM_AlignRight.Click += new System.EventHandler(this.IM_AlignRight_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // IM_AlignSelectionLeft
            // 
            this.IM_AlignSelectionLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_AlignSelectionLeft.Image = global::User.Properties.Resources.AlignObjectsLeftHS;
            resources.ApplyResources(this.IM_AlignSelectionLeft, "IM_AlignSelectionLeft");
            this.IM_AlignSelectionLeft.Name = "IM_AlignSelectionLeft";
            this.IM_AlignSelectionLeft.Click += new System.EventHandler(this.IM_AlignSelectionLeft_Click);
            // 
            // IM_AlignSelectionRight
            // 
            this.IM_AlignSelectionRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_AlignSelectionRight.Image = global::User.Properties.Resources.AlignObjectsRightHS;
            resources.ApplyResources(this.IM_AlignSelectionRight, "IM_AlignSelectionRight");
            this.IM_AlignSelectionRight.Name = "IM_AlignSelectionRight";
            this.IM_AlignSelectionRight.Click += new System.EventHandler(this.IM_AlignSelectionRight_Click);
            // 
            // IM_AlignSelectionTop
            // 
            this.IM_AlignSelectionTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_AlignSelectionTop.Image = global::User.Properties.Resources.AlignObjectsTopHS;
            resources.ApplyResources(this.IM_AlignSelectionTop, "IM_AlignSelectionTop");
            this.IM_AlignSelectionTop.Name = "IM_AlignSelectionTop";
            this.IM_AlignSelectionTop.Click += new System.EventHandler(this.IM_AlignSelectionTop_Click);
            // 
            // IM_AlignSelectionBotton
            // 
            this.IM_AlignSelectionBotton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_AlignSelectionBotton.Image = global::User.Properties.Resources.AlignObjectsBottomHS;
            resources.ApplyResources(this.IM_AlignSelectionBotton, "IM_AlignSelectionBotton");
            this.IM_AlignSelectionBotton.Name = "IM_AlignSelectionBotton";
            this.IM_AlignSelectionBotton.Click += new System.EventHandler(this.IM_AlignSelectionBotton_Click);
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
            11,
            0,
            0,
            0});
            this.Numeric_FontSize.ValueChanged += new System.EventHandler(this.Numeric_FontSize_ValueChanged);
            // 
            // OpenDialog
            // 
            resources.ApplyResources(this.OpenDialog, "OpenDialog");
            // 
            // MainPanel
            // 
            this.MainPanel.BackColor = System.Drawing.Color.White;
            this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainPanel.ContextMenuStrip = this.ContextMenu;
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.SelectionChanged += new System.EventHandler(this.MainPanel_SelectionChanged);
            // 
            // ContextMenu
            // 
            this.ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_Delete,
            this.toolStripMenuItem1,
            this.CM_SelectAll});
            this.ContextMenu.Name = "ContextMenu";
            resources.ApplyResources(this.ContextMenu, "ContextMenu");
            this.ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            // 
            // CM_Delete
            // 
            this.CM_Delete.Name = "CM_Delete";
            resources.ApplyResources(this.CM_Delete, "CM_Delete");
            this.CM_Delete.Click += new System.EventHandler(this.CM_Delete_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // CM_SelectAll
            // 
            this.CM_SelectAll.Name = "CM_SelectAll";
            resources.ApplyResources(this.CM_SelectAll, "CM_SelectAll");
            this.CM_SelectAll.Click += new System.EventHandler(this.CM_SelectAll_Click);
            // 
            // THFEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.Numeric_FontSize);
            this.Controls.Add(this.IconMenu);
            this.Name = "THFEditor";
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Numeric_FontSize)).EndInit();
            this.ContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip IconMenu;
        private System.Windows.Forms.ToolStripComboBox IM_FontList;
        private System.Windows.Forms.ToolStripSeparator IM_Separator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton IM_Bold;
        private System.Windows.Forms.ToolStripButton IM_Underline;
        private System.Windows.Forms.ToolStripButton IM_Italic;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton IM_FontColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSplitButton IM_InsertField;
        private System.Windows.Forms.ToolStripButton IM_InsertPicture;
        public System.Windows.Forms.NumericUpDown Numeric_FontSize;
        internal THFPanel MainPanel;
        private System.Windows.Forms.ColorDialog ColorDlg;
        private System.Windows.Forms.OpenFileDialog OpenDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton IM_AlignLeft;
        private System.Windows.Forms.ToolStripButton IM_AlignCenter;
        private System.Windows.Forms.ToolStripButton IM_AlignRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton IM_AlignSelectionLeft;
        private System.Windows.Forms.ToolStripButton IM_AlignSelectionRight;
        private System.Windows.Forms.ToolStripButton IM_AlignSelectionTop;
        private System.Windows.Forms.ToolStripButton IM_AlignSelectionBotton;
        private System.Windows.Forms.ContextMenuStrip ContextMenu;
        private System.Windows.Forms.ToolStripMenuItem CM_Delete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem CM_SelectAll;
    }
}
