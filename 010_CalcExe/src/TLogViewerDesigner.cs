/*
 * Lays out the TLogViewer window: a read-only, unwrapped Courier New text box fills the form below
 * a top panel holding the caption label and Refresh and Save buttons. The buttons are wired to
 * BTN_Refresh_Click and BTN_Save_Click, and the save dialog offers text files with a default .txt
 * extension.
 */
namespace CalcExe
{
    partial class TLogViewer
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
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TB = new System.Windows.Forms.TextBox();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.L_Caption = new System.Windows.Forms.Label();
            this.BTN_RefreshOutput = new System.Windows.Forms.Button();
            this.BTN_SaveOutput = new System.Windows.Forms.Button();
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TB
            // 
            this.TB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB.Location = new System.Drawing.Point(0, 25);
            this.TB.Multiline = true;
            this.TB.Name = "TB";
            this.TB.ReadOnly = true;
            this.TB.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TB.Size = new System.Drawing.Size(540, 529);
            this.TB.TabIndex = 0;
            this.TB.WordWrap = false;
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.L_Caption);
            this.TopPanel.Controls.Add(this.BTN_RefreshOutput);
            this.TopPanel.Controls.Add(this.BTN_SaveOutput);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(540, 25);
            this.TopPanel.TabIndex = 4;
            // 
            // L_Caption
            // 
            this.L_Caption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.L_Caption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.L_Caption.Location = new System.Drawing.Point(0, 0);
            this.L_Caption.Name = "L_Caption";
            this.L_Caption.Size = new System.Drawing.Size(390, 25);
            this.L_Caption.TabIndex = 2;
            this.L_Caption.Text = "Output messages:";
            this.L_Caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BTN_RefreshOutput
            // 
            this.BTN_RefreshOutput.Dock = System.Windows.Forms.DockStyle.Right;
            this.BTN_RefreshOutput.Location = new System.Drawing.Point(390, 0);
            this.BTN_RefreshOutput.Name = "BTN_RefreshOutput";
            this.BTN_RefreshOutput.Size = new System.Drawing.Size(75, 25);
            this.BTN_RefreshOutput.TabIndex = 5;
            this.BTN_RefreshOutput.Text = "Refresh";
            this.BTN_RefreshOutput.UseVisualStyleBackColor = true;
            this.BTN_RefreshOutput.Click += new System.EventHandler(this.BTN_Refresh_Click);
            // 
            // BTN_SaveOutput
            // 
            this.BTN_SaveOutput.Dock = System.Windows.Forms.DockStyle.Right;
            this.BTN_SaveOutput.Location = new System.Drawing.Point(465, 0);
            this.BTN_SaveOutput.Name = "BTN_SaveOutput";
            this.BTN_SaveOutput.Size = new System.Drawing.Size(75, 25);
            this.BTN_SaveOutput.TabIndex = 6;
            this.BTN_SaveOutput.Text = "Save";
            this.BTN_SaveOutput.UseVisualStyleBackColor = true;
            this.BTN_SaveOutput.Click += new System.EventHandler(this.BTN_Save_Click);
            // 
            // SaveDialog
            // 
            this.SaveDialog.DefaultExt = "txt";
            this.SaveDialog.Filter = "Text files|*.txt|All files|*.*";
            // 
            // TLogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 554);
            this.Controls.Add(this.TB);
            this.Controls.Add(this.TopPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "TLogViewer";
            this.Text = "Log viewer";
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox TB;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Label L_Caption;
        private System.Windows.Forms.Button BTN_RefreshOutput;
        private System.Windows.Forms.Button BTN_SaveOutput;
        private System.Windows.Forms.SaveFileDialog SaveDialog;
    }
}
