using ControlsLibrary;
namespace Builder
    {
    partial class TColumnHeaderEditor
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
            if( disposing && ( components!=null ) )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TColumnHeaderEditor));
            ControlsLibrary.NoHighlighter NoHighlighter1 = new ControlsLibrary.NoHighlighter();
            ControlsLibrary.NoHighlighter NoHighlighter2 = new ControlsLibrary.NoHighlighter();
            ControlsLibrary.NoHighlighter NoHighlighter3 = new ControlsLibrary.NoHighlighter();
            this.label1=new System.Windows.Forms.Label();
            this.ETB_Symbol = new ControlsLibrary.ExtendedTextBox();
            this.ETB_Target = new ControlsLibrary.ExtendedTextBox();
            this.label2=new System.Windows.Forms.Label();
            this.label3=new System.Windows.Forms.Label();
            this.TB_Description=new System.Windows.Forms.TextBox();
            this.Combo_Type=new System.Windows.Forms.ComboBox();
            this.label4=new System.Windows.Forms.Label();
            this.L_Units=new System.Windows.Forms.Label();
            this.ETB_Unit = new ControlsLibrary.ExtendedTextBox();
            this.TopPanel=new System.Windows.Forms.Panel();
            this.UnitsPanel=new System.Windows.Forms.Panel();
            this.StructGrid=new System.Windows.Forms.DataGridView();
            this.Col_Symbol = new ControlsLibrary.ETBColumn();
            this.Col_Type=new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Col_Unit = new ControlsLibrary.ETBColumn();
            this.BTNPanel=new System.Windows.Forms.Panel();
            this.BTN_Cancel=new System.Windows.Forms.Button();
            this.BTN_OK=new System.Windows.Forms.Button();
            this.TopPanel.SuspendLayout();
            this.UnitsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StructGrid)).BeginInit();
            this.BTNPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name="label1";
            // 
            // ETB_Symbol
            // 
            this.ETB_Symbol.AcceptsReturn=true;
            this.ETB_Symbol.AcceptsTab=false;
            this.ETB_Symbol.AllowDrop=true;
            resources.ApplyResources(this.ETB_Symbol, "ETB_Symbol");
            this.ETB_Symbol.BackBrush=null;
            this.ETB_Symbol.BackColor=System.Drawing.Color.White;
            this.ETB_Symbol.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
            this.ETB_Symbol.CaretColor=System.Drawing.Color.Black;
            this.ETB_Symbol.CommentPrefix="";
            this.ETB_Symbol.CurrentAlphabet=ControlsLibrary.eAlphabet.Undefined;
            this.ETB_Symbol.CurrentLineColor=System.Drawing.Color.Transparent;
            this.ETB_Symbol.CurrentScript=ControlsLibrary.eCharScript.Undefined;
            this.ETB_Symbol.Cursor=System.Windows.Forms.Cursors.IBeam;
            this.ETB_Symbol.DelayedEventsInterval=100;
            this.ETB_Symbol.DelayedTextChangedInterval=100;
            this.ETB_Symbol.DisabledColor=System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.ETB_Symbol.FoldingIndicatorColor=System.Drawing.Color.Green;
            this.ETB_Symbol.HighlightFoldingIndicator=false;
            this.ETB_Symbol.HighlightingRangeType=ControlsLibrary.HighlightingRangeType.ChangedRange;
            this.ETB_Symbol.IndentBackColor=System.Drawing.Color.White;
            this.ETB_Symbol.IsChanged=true;
            this.ETB_Symbol.LeftBracket=( char ) 0;
            this.ETB_Symbol.LeftBracket2=( char ) 0;
            this.ETB_Symbol.LeftPadding=0;
            this.ETB_Symbol.LineNumberColor=System.Drawing.Color.Teal;
            this.ETB_Symbol.LineNumberStarValueType=((uint) (1u));
            this.ETB_Symbol.Multiline=false;
            this.ETB_Symbol.Name="ETB_Symbol";
            this.ETB_Symbol.PaddingBackColor=System.Drawing.Color.Transparent;
            this.ETB_Symbol.Paddings=new System.Windows.Forms.Padding(0);
            this.ETB_Symbol.ReadOnly=false;
            this.ETB_Symbol.RightBracket=( char ) 0;
            this.ETB_Symbol.RightBracket2=( char ) 0;
            this.ETB_Symbol.SelectedText="";
            this.ETB_Symbol.SelectionColor=System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.ETB_Symbol.SelectionLength=0;
            this.ETB_Symbol.SelectionStart=0;
            this.ETB_Symbol.ServiceLinesColor=System.Drawing.Color.Silver;
            this.ETB_Symbol.ShowLineNumbers=false;
            this.ETB_Symbol.ShowScrollBars=false;
            this.ETB_Symbol.SourceTextBox=null;
            this.ETB_Symbol.SyntaxHighlighter=NoHighlighter1;
            this.ETB_Symbol.TabLength=4;
            // 
            // ETB_Target
            // 
            this.ETB_Target.AcceptsReturn=true;
            this.ETB_Target.AcceptsTab=false;
            this.ETB_Target.AllowDrop=true;
            resources.ApplyResources(this.ETB_Target, "ETB_Target");
            this.ETB_Target.BackBrush=null;
            this.ETB_Target.BackColor=System.Drawing.Color.White;
            this.ETB_Target.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
            this.ETB_Target.CaretColor=System.Drawing.Color.Black;
            this.ETB_Target.CommentPrefix="";
            this.ETB_Target.CurrentAlphabet=ControlsLibrary.eAlphabet.Undefined;
            this.ETB_Target.CurrentLineColor=System.Drawing.Color.Transparent;
            this.ETB_Target.CurrentScript=ControlsLibrary.eCharScript.Undefined;
            this.ETB_Target.Cursor=System.Windows.Forms.Cursors.IBeam;
            this.ETB_Target.DelayedEventsInterval=100;
            this.ETB_Target.DelayedTextChangedInterval=100;
            this.ETB_Target.DisabledColor=System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.ETB_Target.FoldingIndicatorColor=System.Drawing.Color.Green;
            this.ETB_Target.HighlightFoldingIndicator=false;
            this.ETB_Target.HighlightingRangeType=ControlsLibrary.HighlightingRangeType.ChangedRange;
            this.ETB_Target.IndentBackColor=System.Drawing.Color.White;
            this.ETB_Target.IsChanged=true;
            this.ETB_Target.LeftBracket=( char ) 0;
            this.ETB_Target.LeftBracket2=( char ) 0;
            this.ETB_Target.LeftPadding=0;
            this.ETB_Target.LineNumberColor=System.Drawing.Color.Teal;
            this.ETB_Target.LineNumberStarValueType=((uint) (1u));
            this.ETB_Target.Multiline=false;
            this.ETB_Target.Name="ETB_Target";
            this.ETB_Target.PaddingBackColor=System.Drawing.Color.Transparent;
            this.ETB_Target.Paddings=new System.Windows.Forms.Padding(0);
            this.ETB_Target.ReadOnly=false;
            this.ETB_Target.RightBracket=( char ) 0;
            this.ETB_Target.RightBracket2=( char ) 0;
            this.ETB_Target.SelectedText="";
            this.ETB_Target.SelectionColor=System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.ETB_Target.SelectionLength=0;
            this.ETB_Target.SelectionStart=0;
            this.ETB_Target.ServiceLinesColor=System.Drawing.Color.Silver;
            this.ETB_Target.ShowLineNumbers=false;
            this.ETB_Target.ShowScrollBars=false;
            this.ETB_Target.SourceTextBox=null;
            this.ETB_Target.SyntaxHighlighter=NoHighlighter2;
            this.ETB_Target.TabLength=4;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name="label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name="label3";
            // 
            // TB_Description
            // 
            resources.ApplyResources(this.TB_Description, "TB_Description");
            this.TB_Description.Name="TB_Description";
            // 
            // Combo_Type
            // 
            resources.ApplyResources(this.Combo_Type, "Combo_Type");
            this.Combo_Type.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_Type.FormattingEnabled=true;
            this.Combo_Type.Items.AddRange(new object[] {
            resources.GetString("Combo_Type.Items"),
            resources.GetString("Combo_Type.Items1"),
            resources.GetString("Combo_Type.Items2"),
            resources.GetString("Combo_Type.Items3")});
            this.Combo_Type.Name="Combo_Type";
            this.Combo_Type.SelectedIndexChanged+=new System.EventHandler(this.Combo_Type_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name="label4";
            // 
            // L_Units
            // 
            resources.ApplyResources(this.L_Units, "L_Units");
            this.L_Units.Name="L_Units";
            // 
            // ETB_Unit
            // 
            this.ETB_Unit.AcceptsReturn=true;
            this.ETB_Unit.AcceptsTab=false;
            this.ETB_Unit.AllowDrop=true;
            resources.ApplyResources(this.ETB_Unit, "ETB_Unit");
            this.ETB_Unit.BackBrush=null;
            this.ETB_Unit.BackColor=System.Drawing.Color.White;
            this.ETB_Unit.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
            this.ETB_Unit.CaretColor=System.Drawing.Color.Black;
            this.ETB_Unit.CommentPrefix="";
            this.ETB_Unit.CurrentAlphabet=ControlsLibrary.eAlphabet.Undefined;
            this.ETB_Unit.CurrentLineColor=System.Drawing.Color.Transparent;
            this.ETB_Unit.CurrentScript=ControlsLibrary.eCharScript.Undefined;
            this.ETB_Unit.Cursor=System.Windows.Forms.Cursors.IBeam;
            this.ETB_Unit.DelayedEventsInterval=100;
            this.ETB_Unit.DelayedTextChangedInterval=100;
            this.ETB_Unit.DisabledColor=System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.ETB_Unit.FoldingIndicatorColor=System.Drawing.Color.Green;
            this.ETB_Unit.HighlightFoldingIndicator=false;
            this.ETB_Unit.HighlightingRangeType=ControlsLibrary.HighlightingRangeType.ChangedRange;
            this.ETB_Unit.IndentBackColor=System.Drawing.Color.White;
            this.ETB_Unit.IsChanged=true;
            this.ETB_Unit.LeftBracket=( char ) 0;
            this.ETB_Unit.LeftBracket2=( char ) 0;
            this.ETB_Unit.LeftPadding=0;
            this.ETB_Unit.LineNumberColor=System.Drawing.Color.Teal;
            this.ETB_Unit.LineNumberStarValueType=((uint) (1u));
            this.ETB_Unit.Multiline=false;
            this.ETB_Unit.Name="ETB_Unit";
            this.ETB_Unit.PaddingBackColor=System.Drawing.Color.Transparent;
            this.ETB_Unit.Paddings=new System.Windows.Forms.Padding(0);
            this.ETB_Unit.ReadOnly=false;
            this.ETB_Unit.RightBracket=( char ) 0;
            this.ETB_Unit.RightBracket2=( char ) 0;
            this.ETB_Unit.SelectedText="";
            this.ETB_Unit.SelectionColor=System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.ETB_Unit.SelectionLength=0;
            this.ETB_Unit.SelectionStart=0;
            this.ETB_Unit.ServiceLinesColor=System.Drawing.Color.Silver;
            this.ETB_Unit.ShowLineNumbers=false;
            this.ETB_Unit.ShowScrollBars=false;
            this.ETB_Unit.SourceTextBox=null;
            this.ETB_Unit.SyntaxHighlighter=NoHighlighter3;
            this.ETB_Unit.TabLength=4;
            this.ETB_Unit.Validating+=new System.ComponentModel.CancelEventHandler(this.ETB_Unit_Validating);
            // 
            // TopPanel
            // 
            resources.ApplyResources(this.TopPanel, "TopPanel");
            this.TopPanel.Controls.Add(this.UnitsPanel);
            this.TopPanel.Controls.Add(this.label3);
            this.TopPanel.Controls.Add(this.label1);
            this.TopPanel.Controls.Add(this.ETB_Symbol);
            this.TopPanel.Controls.Add(this.label4);
            this.TopPanel.Controls.Add(this.label2);
            this.TopPanel.Controls.Add(this.Combo_Type);
            this.TopPanel.Controls.Add(this.ETB_Target);
            this.TopPanel.Controls.Add(this.TB_Description);
            this.TopPanel.Name="TopPanel";
            // 
            // UnitsPanel
            // 
            this.UnitsPanel.Controls.Add(this.L_Units);
            this.UnitsPanel.Controls.Add(this.ETB_Unit);
            resources.ApplyResources(this.UnitsPanel, "UnitsPanel");
            this.UnitsPanel.Name="UnitsPanel";
            // 
            // StructGrid
            // 
            this.StructGrid.AllowUserToResizeRows=false;
            this.StructGrid.AutoSizeColumnsMode=System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.StructGrid.ColumnHeadersHeightSizeMode=System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.StructGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Symbol,
            this.Col_Type,
            this.Col_Unit});
            resources.ApplyResources(this.StructGrid, "StructGrid");
            this.StructGrid.Name="StructGrid";
            this.StructGrid.CellValidating+=new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.StructGrid_CellValidating);
            this.StructGrid.UserAddedRow+=new System.Windows.Forms.DataGridViewRowEventHandler(this.StructGrid_UserAddedRow);
            // 
            // Col_Symbol
            // 
            resources.ApplyResources(this.Col_Symbol, "Col_Symbol");
            this.Col_Symbol.Name="Col_Symbol";
            this.Col_Symbol.Resizable=System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Col_Type
            // 
            resources.ApplyResources(this.Col_Type, "Col_Type");
            this.Col_Type.Name="Col_Type";
            // 
            // Col_Unit
            // 
            resources.ApplyResources(this.Col_Unit, "Col_Unit");
            this.Col_Unit.Name="Col_Unit";
            // 
            // BTNPanel
            // 
            this.BTNPanel.Controls.Add(this.BTN_Cancel);
            this.BTNPanel.Controls.Add(this.BTN_OK);
            resources.ApplyResources(this.BTNPanel, "BTNPanel");
            this.BTNPanel.Name="BTNPanel";
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.DialogResult=System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BTN_Cancel, "BTN_Cancel");
            this.BTN_Cancel.Name="BTN_Cancel";
            this.BTN_Cancel.UseVisualStyleBackColor=true;
            // 
            // BTN_OK
            // 
            this.BTN_OK.DialogResult=System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.BTN_OK, "BTN_OK");
            this.BTN_OK.Name="BTN_OK";
            this.BTN_OK.UseVisualStyleBackColor=true;
            this.BTN_OK.Click+=new System.EventHandler(this.BTN_OK_Click);
            // 
            // TColumnHeaderEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BTNPanel);
            this.Controls.Add(this.StructGrid);
            this.Controls.Add(this.TopPanel);
            this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name="TColumnHeaderEditor";
            this.TopMost=true;
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.UnitsPanel.ResumeLayout(false);
            this.UnitsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StructGrid)).EndInit();
            this.BTNPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TB_Description;
        private System.Windows.Forms.ComboBox Combo_Type;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label L_Units;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.DataGridView StructGrid;
        private System.Windows.Forms.Panel BTNPanel;
        private System.Windows.Forms.Button BTN_Cancel;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Panel UnitsPanel;
        private ETBColumn Col_Symbol;
        private System.Windows.Forms.DataGridViewComboBoxColumn Col_Type;
        private ETBColumn Col_Unit;
        public ExtendedTextBox ETB_Symbol;
        public ExtendedTextBox ETB_Target;
        public ExtendedTextBox ETB_Unit;
        }
    }
