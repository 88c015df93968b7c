namespace CalcEditor
{
   partial class TSyntaxInfo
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

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.BTN_Down = new System.Windows.Forms.Button();
         this.L_Index = new System.Windows.Forms.Label();
         this.BTN_Up = new System.Windows.Forms.Button();
         this.LeftPanel = new System.Windows.Forms.Panel();
         this.RightPanel = new System.Windows.Forms.Panel();
         this.L_Param = new System.Windows.Forms.Label();
         this.L_Description = new System.Windows.Forms.Label();
         this.L_Help = new System.Windows.Forms.LinkLabel();
         this.RTB_Syntax = new System.Windows.Forms.RichTextBox();
         this.L_Space = new System.Windows.Forms.Label();
         this.MainPanel = new System.Windows.Forms.Panel();
         this.TextPanel = new System.Windows.Forms.Panel();
         this.LeftPanel.SuspendLayout();
         this.RightPanel.SuspendLayout();
         this.MainPanel.SuspendLayout();
         this.TextPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // BTN_Down
         // 
         this.BTN_Down.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.BTN_Down.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonFace;
         this.BTN_Down.FlatAppearance.BorderSize = 0;
         this.BTN_Down.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonFace;
         this.BTN_Down.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
         this.BTN_Down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.BTN_Down.Location = new System.Drawing.Point(55, 0);
         this.BTN_Down.Name = "BTN_Down";
         this.BTN_Down.Size = new System.Drawing.Size(20, 20);
         this.BTN_Down.TabIndex = 0;
         this.BTN_Down.UseVisualStyleBackColor = false;
         this.BTN_Down.Click += new System.EventHandler(this.BTN_Down_Click);
         this.BTN_Down.Paint += new System.Windows.Forms.PaintEventHandler(this.BTN_Down_Paint);
         this.BTN_Down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.BTN_Down.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // L_Index
         // 
         this.L_Index.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.L_Index.Location = new System.Drawing.Point(20, 0);
         this.L_Index.Name = "L_Index";
         this.L_Index.Size = new System.Drawing.Size(35, 20);
         this.L_Index.TabIndex = 1;
         this.L_Index.Text = "1 of 9";
         this.L_Index.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.L_Index.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.L_Index.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // BTN_Up
         // 
         this.BTN_Up.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.BTN_Up.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonFace;
         this.BTN_Up.FlatAppearance.BorderSize = 0;
         this.BTN_Up.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonFace;
         this.BTN_Up.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
         this.BTN_Up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.BTN_Up.Location = new System.Drawing.Point(0, 0);
         this.BTN_Up.Name = "BTN_Up";
         this.BTN_Up.Size = new System.Drawing.Size(20, 20);
         this.BTN_Up.TabIndex = 2;
         this.BTN_Up.UseVisualStyleBackColor = false;
         this.BTN_Up.Click += new System.EventHandler(this.BTN_Up_Click);
         this.BTN_Up.Paint += new System.Windows.Forms.PaintEventHandler(this.BTN_Up_Paint);
         this.BTN_Up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.BTN_Up.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // LeftPanel
         // 
         this.LeftPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.LeftPanel.Controls.Add(this.BTN_Down);
         this.LeftPanel.Controls.Add(this.L_Index);
         this.LeftPanel.Controls.Add(this.BTN_Up);
         this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
         this.LeftPanel.Location = new System.Drawing.Point(0, 0);
         this.LeftPanel.Name = "LeftPanel";
         this.LeftPanel.Size = new System.Drawing.Size(78, 98);
         this.LeftPanel.TabIndex = 3;
         this.LeftPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.LeftPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // RightPanel
         // 
         this.RightPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.RightPanel.Controls.Add(this.TextPanel);
         this.RightPanel.Controls.Add(this.RTB_Syntax);
         this.RightPanel.Controls.Add(this.L_Space);
         this.RightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.RightPanel.Location = new System.Drawing.Point(78, 0);
         this.RightPanel.Name = "RightPanel";
         this.RightPanel.Size = new System.Drawing.Size(320, 98);
         this.RightPanel.TabIndex = 4;
         this.RightPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.RightPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // L_Param
         // 
         this.L_Param.AutoSize = true;
         this.L_Param.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.L_Param.Dock = System.Windows.Forms.DockStyle.Top;
         this.L_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.L_Param.Location = new System.Drawing.Point(0, 28);
         this.L_Param.Name = "L_Param";
         this.L_Param.Padding = new System.Windows.Forms.Padding(5, 10, 0, 0);
         this.L_Param.Size = new System.Drawing.Size(46, 25);
         this.L_Param.TabIndex = 2;
         this.L_Param.Text = "label4";
         this.L_Param.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.L_Param.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // L_Description
         // 
         this.L_Description.AutoSize = true;
         this.L_Description.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.L_Description.Dock = System.Windows.Forms.DockStyle.Top;
         this.L_Description.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
         this.L_Description.Location = new System.Drawing.Point(0, 13);
         this.L_Description.Name = "L_Description";
         this.L_Description.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
         this.L_Description.Size = new System.Drawing.Size(46, 15);
         this.L_Description.TabIndex = 1;
         this.L_Description.Text = "label3";
         this.L_Description.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.L_Description.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // L_Help
         // 
         this.L_Help.AutoSize = true;
         this.L_Help.Dock = System.Windows.Forms.DockStyle.Top;
         this.L_Help.Location = new System.Drawing.Point(0, 0);
         this.L_Help.Name = "L_Help";
         this.L_Help.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
         this.L_Help.Size = new System.Drawing.Size(204, 13);
         this.L_Help.TabIndex = 5;
         this.L_Help.TabStop = true;
         this.L_Help.Text = "Online help at http://msdn.microsoft.com";
         this.L_Help.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.L_Help_LinkClicked);
         // 
         // RTB_Syntax
         // 
         this.RTB_Syntax.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.RTB_Syntax.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.RTB_Syntax.Dock = System.Windows.Forms.DockStyle.Top;
         this.RTB_Syntax.Location = new System.Drawing.Point(0, 4);
         this.RTB_Syntax.Multiline = false;
         this.RTB_Syntax.Name = "RTB_Syntax";
         this.RTB_Syntax.ReadOnly = true;
         this.RTB_Syntax.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
         this.RTB_Syntax.Size = new System.Drawing.Size(320, 20);
         this.RTB_Syntax.TabIndex = 3;
         this.RTB_Syntax.Text = "";
         this.RTB_Syntax.WordWrap = false;
         this.RTB_Syntax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.RTB_Syntax.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // L_Space
         // 
         this.L_Space.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.L_Space.Dock = System.Windows.Forms.DockStyle.Top;
         this.L_Space.Location = new System.Drawing.Point(0, 0);
         this.L_Space.Name = "L_Space";
         this.L_Space.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
         this.L_Space.Size = new System.Drawing.Size(320, 4);
         this.L_Space.TabIndex = 4;
         this.L_Space.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.L_Space.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // MainPanel
         // 
         this.MainPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.MainPanel.Controls.Add(this.RightPanel);
         this.MainPanel.Controls.Add(this.LeftPanel);
         this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.MainPanel.Location = new System.Drawing.Point(0, 0);
         this.MainPanel.Name = "MainPanel";
         this.MainPanel.Size = new System.Drawing.Size(400, 100);
         this.MainPanel.TabIndex = 5;
         this.MainPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
         this.MainPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
         // 
         // TextPanel
         // 
         this.TextPanel.Controls.Add(this.L_Param);
         this.TextPanel.Controls.Add(this.L_Description);
         this.TextPanel.Controls.Add(this.L_Help);
         this.TextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.TextPanel.Location = new System.Drawing.Point(0, 24);
         this.TextPanel.Name = "TextPanel";
         this.TextPanel.Size = new System.Drawing.Size(320, 74);
         this.TextPanel.TabIndex = 6;
         // 
         // TSyntaxInfo
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(400, 100);
         this.Controls.Add(this.MainPanel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.Name = "TSyntaxInfo";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
         this.Text = "Form1";
         this.TopMost = true;
         this.LeftPanel.ResumeLayout(false);
         this.RightPanel.ResumeLayout(false);
         this.MainPanel.ResumeLayout(false);
         this.TextPanel.ResumeLayout(false);
         this.TextPanel.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.Button BTN_Down;
      private System.Windows.Forms.Label L_Index;
      private System.Windows.Forms.Button BTN_Up;
      private System.Windows.Forms.Panel LeftPanel;
      private System.Windows.Forms.Panel RightPanel;
      private System.Windows.Forms.Label L_Param;
      private System.Windows.Forms.Label L_Description;
      private System.Windows.Forms.Panel MainPanel;
      private System.Windows.Forms.RichTextBox RTB_Syntax;
      private System.Windows.Forms.Label L_Space;
      private System.Windows.Forms.LinkLabel L_Help;
      private System.Windows.Forms.Panel TextPanel;

   }
}
