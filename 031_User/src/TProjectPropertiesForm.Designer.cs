namespace User
{
    partial class TProjectPropertiesForm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Liberare le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TProjectPropertiesForm));
            this.PropGrid = new System.Windows.Forms.PropertyGrid();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Save = new System.Windows.Forms.ToolStripButton();
            this.IM_Finish = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // PropGrid
            // 
            this.PropGrid.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.PropGrid.CommandsVisibleIfAvailable = false;
            resources.ApplyResources(this.PropGrid, "PropGrid");
            this.PropGrid.LineColor = System.Drawing.SystemColors.ControlLight;
            this.PropGrid.Name = "PropGrid";
            this.PropGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.PropGrid.ToolbarVisible = false;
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
            resources.ApplyResources(this.SaveDialog, "SaveDialog");
            // 
            // TProjectPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.PropGrid);
            this.Controls.Add(this.IconMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "TProjectPropertiesForm";
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PropertyGrid PropGrid;
        private System.Windows.Forms.ToolStrip IconMenu;
        private System.Windows.Forms.ToolStripButton IM_Open;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton IM_Save;
        private System.Windows.Forms.ToolStripButton IM_Finish;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.OpenFileDialog OpenDialog;
        private System.Windows.Forms.SaveFileDialog SaveDialog;

    }
}
