/*
 * Shows compiler errors as Line, Col and Message rows in a read-only grid. Double-clicking a row
 * moves the caret to that error's line and scrolls it into view. The compiled-code editor is used
 * when IsCompileError is set, otherwise the source editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlsLibrary;
using Equations4;
using Parser;

namespace CalcEditor
{
    public class TErrorList : UserControl
    {
        private TCalcEditor CalcEditor;

        private IContainer components;
        private DataGridView Grid;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column5;

        public TErrorList(TCalcEditor _CalcEditor)
        {
            InitializeComponent();

            CalcEditor = _CalcEditor;
        }

        /// <summary>
        /// Binds to a copied array, so later changes to the list appear only after MyShow is called
        /// again.
        /// </summary>
        public void MyShow(List<TError> Errors)
        {
            Grid.DataSource = Errors.ToArray();
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row reports index -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                var Err = Grid.Rows[e.RowIndex].DataBoundItem as TError;
                var TextEditor = Err.IsCompileError ? CalcEditor.CompiledCodeEditor : CalcEditor.CodeEditor;

                // Places the caret at column 0 of the error's line as an empty range, so no text
                // is highlighted.
                TextEditor.ETB.Selection = new Range(TextEditor.ETB, 0, Err.Line, 0, Err.Line);
                TextEditor.ETB.DoSelectionVisible();
                // A docked editor may be hidden behind another tab, so its host window is brought
                // forward too.
                if (TextEditor.Parent is Telerik.WinControls.UI.Docking.HostWindow)
                {
                    (TextEditor.Parent as Telerik.WinControls.UI.Docking.HostWindow).EnsureVisible();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle LineCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TErrorList));
            DataGridViewCellStyle ColCellStyle = new DataGridViewCellStyle();
            this.Grid = new DataGridView();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.AutoGenerateColumns = false;
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Columns.AddRange(new DataGridViewColumn[] {
                this.Column2,
                this.Column3,
                this.Column5});
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.Name = "Grid";
            this.Grid.ReadOnly = true;
            this.Grid.RowHeadersVisible = false;
            this.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Grid.CellDoubleClick += new DataGridViewCellEventHandler(this.Grid_CellDoubleClick);
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Line";
            LineCellStyle.Format = "N0";
            LineCellStyle.NullValue = null;
            this.Column2.DefaultCellStyle = LineCellStyle;
            this.Column2.FillWeight = 50F;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Col";
            ColCellStyle.Format = "N0";
            this.Column3.DefaultCellStyle = ColCellStyle;
            this.Column3.FillWeight = 50F;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "Message";
            this.Column5.FillWeight = 400F;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = DataGridViewTriState.True;
            // 
            // TErrorList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Grid);
            this.Name = "TErrorList";
            ((ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
