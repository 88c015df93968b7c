namespace CalcExe
{
    partial class TCalcExeClient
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
            // disposing is false when called from a finalizer, where managed objects must not be
            // touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the form's child controls and handle, and must run even when
            // components is null.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.CMD = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.TB_Responses = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.CHB_LogResponses = new System.Windows.Forms.CheckBox();
            this.BTN_Refresh = new System.Windows.Forms.Button();
            this.BTN_Save = new System.Windows.Forms.Button();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_Clear = new System.Windows.Forms.ToolStripButton();
            this.IM_Open = new System.Windows.Forms.ToolStripButton();
            this.IM_Save = new System.Windows.Forms.ToolStripButton();
            this.IM_Connected = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Send = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Disconnect = new System.Windows.Forms.ToolStripButton();
            this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.CMD);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.TB_Responses);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(1072, 447);
            this.splitContainer1.SplitterDistance = 421;
            this.splitContainer1.TabIndex = 10;
            // 
            // CMD
            // 
            this.CMD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CMD.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.CMD.Location = new System.Drawing.Point(0, 22);
            this.CMD.Multiline = true;
            this.CMD.Name = "CMD";
            this.CMD.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.CMD.Size = new System.Drawing.Size(421, 425);
            this.CMD.TabIndex = 0;
            this.CMD.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(421, 22);
            this.panel1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(421, 22);
            this.label2.TabIndex = 1;
            this.label2.Text = "Commands:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TB_Responses
            // 
            this.TB_Responses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_Responses.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_Responses.Location = new System.Drawing.Point(0, 22);
            this.TB_Responses.Multiline = true;
            this.TB_Responses.Name = "TB_Responses";
            this.TB_Responses.ReadOnly = true;
            this.TB_Responses.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TB_Responses.Size = new System.Drawing.Size(647, 425);
            this.TB_Responses.TabIndex = 0;
            this.TB_Responses.WordWrap = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.CHB_LogResponses);
            this.panel2.Controls.Add(this.BTN_Refresh);
            this.panel2.Controls.Add(this.BTN_Save);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(647, 22);
            this.panel2.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(402, 22);
            this.label1.TabIndex = 1;
            this.label1.Text = "Server responses:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CHB_LogResponses
            // 
            this.CHB_LogResponses.AutoSize = true;
            this.CHB_LogResponses.Checked = global::CalcExe.Properties.Settings.Default.CHB_InputChecked;
            this.CHB_LogResponses.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::CalcExe.Properties.Settings.Default, "CHB_InputChecked", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CHB_LogResponses.Dock = System.Windows.Forms.DockStyle.Right;
            this.CHB_LogResponses.Location = new System.Drawing.Point(402, 0);
            this.CHB_LogResponses.Name = "CHB_LogResponses";
            this.CHB_LogResponses.Size = new System.Drawing.Size(95, 22);
            this.CHB_LogResponses.TabIndex = 2;
            this.CHB_LogResponses.Text = "Log responses";
            this.CHB_LogResponses.UseVisualStyleBackColor = true;
            // 
            // BTN_Refresh
            // 
            this.BTN_Refresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.BTN_Refresh.Location = new System.Drawing.Point(497, 0);
            this.BTN_Refresh.Name = "BTN_Refresh";
            this.BTN_Refresh.Size = new System.Drawing.Size(75, 22);
            this.BTN_Refresh.TabIndex = 3;
            this.BTN_Refresh.Text = "Refresh";
            this.BTN_Refresh.UseVisualStyleBackColor = true;
            this.BTN_Refresh.Click += new System.EventHandler(this.BTN_Refresh_Click);
            // 
            // BTN_Save
            // 
            this.BTN_Save.Dock = System.Windows.Forms.DockStyle.Right;
            this.BTN_Save.Location = new System.Drawing.Point(572, 0);
            this.BTN_Save.Name = "BTN_Save";
            this.BTN_Save.Size = new System.Drawing.Size(75, 22);
            this.BTN_Save.TabIndex = 4;
            this.BTN_Save.Text = "Save";
            this.BTN_Save.UseVisualStyleBackColor = true;
            this.BTN_Save.Click += new System.EventHandler(this.BTN_Save_Click);
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Clear,
            this.IM_Open,
            this.IM_Save,
            this.IM_Connected,
            this.toolStripSeparator1,
            this.IM_Send,
            this.toolStripSeparator2,
            this.IM_Disconnect});
            this.IconMenu.Location = new System.Drawing.Point(0, 0);
            this.IconMenu.Name = "IconMenu";
            this.IconMenu.Size = new System.Drawing.Size(1072, 25);
            this.IconMenu.TabIndex = 11;
            this.IconMenu.Text = "IconMenu";
            // 
            // IM_Clear
            // 
            this.IM_Clear.Image = global::CalcExe.Properties.Resources.NewDocumentHS;
            this.IM_Clear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_Clear.Name = "IM_Clear";
            this.IM_Clear.Size = new System.Drawing.Size(101, 22);
            this.IM_Clear.Text = "Clear requests";
            this.IM_Clear.Click += new System.EventHandler(this.IM_Clear_Click);
            // 
            // IM_Open
            // 
            this.IM_Open.Image = global::CalcExe.Properties.Resources.Open;
            this.IM_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_Open.Name = "IM_Open";
            this.IM_Open.Size = new System.Drawing.Size(122, 22);
            this.IM_Open.Text = "Open requests file";
            this.IM_Open.Click += new System.EventHandler(this.IM_Open_Click);
            // 
            // IM_Save
            // 
            this.IM_Save.Image = global::CalcExe.Properties.Resources.Save;
            this.IM_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_Save.Name = "IM_Save";
            this.IM_Save.Size = new System.Drawing.Size(117, 22);
            this.IM_Save.Text = "Save requests file";
            this.IM_Save.Click += new System.EventHandler(this.IM_Save_Click);
            // 
            // IM_Connected
            // 
            this.IM_Connected.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.IM_Connected.Name = "IM_Connected";
            this.IM_Connected.Size = new System.Drawing.Size(86, 22);
            this.IM_Connected.Text = "Not connected";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // IM_Send
            // 
            this.IM_Send.Image = global::CalcExe.Properties.Resources.Play;
            this.IM_Send.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_Send.Name = "IM_Send";
            this.IM_Send.Size = new System.Drawing.Size(100, 22);
            this.IM_Send.Text = "Send requests";
            this.IM_Send.Click += new System.EventHandler(this.IM_Send_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // IM_Disconnect
            // 
            this.IM_Disconnect.Image = global::CalcExe.Properties.Resources.Disconnect;
            this.IM_Disconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IM_Disconnect.Name = "IM_Disconnect";
            this.IM_Disconnect.Size = new System.Drawing.Size(86, 22);
            this.IM_Disconnect.Text = "Disconnect";
            this.IM_Disconnect.Click += new System.EventHandler(this.IM_Disconnect_Click);
            // 
            // OpenDialog
            // 
            this.OpenDialog.Filter = "Text files|*.txt|All files|*.*";
            // 
            // SaveDialog
            // 
            this.SaveDialog.Filter = "Text files|*.txt|All files|*.*";
            // 
            // TCalcExeClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 472);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.IconMenu);
            this.Name = "TCalcExeClient";
            this.Text = "Testing client";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TCalcExeClient_FormClosed);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// These fields are assigned only in InitializeComponent, so they stay null until the
        /// constructor has called it. Designer-written values, such as the checkbox bound to a
        /// saved setting, are set there as well.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox CMD;
        private System.Windows.Forms.TextBox TB_Responses;
        private System.Windows.Forms.ToolStrip IconMenu;
        private System.Windows.Forms.ToolStripButton IM_Open;
        private System.Windows.Forms.ToolStripButton IM_Save;
        private System.Windows.Forms.ToolStripButton IM_Send;
        private System.Windows.Forms.ToolStripLabel IM_Connected;
        private System.Windows.Forms.ToolStripButton IM_Clear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.OpenFileDialog OpenDialog;
        private System.Windows.Forms.SaveFileDialog SaveDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox CHB_LogResponses;
        private System.Windows.Forms.Button BTN_Refresh;
        private System.Windows.Forms.Button BTN_Save;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton IM_Disconnect;
    }
}
