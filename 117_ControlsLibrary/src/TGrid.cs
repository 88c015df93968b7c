/*
 * Extends a data grid with numbered row headers, clipboard shortcuts, keyboard navigation and an
 * insert/delete context menu. Row headers are renumbered from 1 whenever rows are added or
 * removed, and TRowIndexComparer uses those numbers to restore row order. Removals, pastes and
 * validated edits raise InputChanged, while removals and pastes also set Changed. Pasting takes
 * tab-separated text and writes it from the top-left selected cell, adding rows as needed.
 */
using Equations4;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLibrary
{
  public class TGrid : DataGridView
  {
    ContextMenuStrip ContMenu;
    ToolStripMenuItem CM_Insert;
    ToolStripSeparator CM_Separator1;
    ToolStripMenuItem CM_Delete;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Starts true and is only ever set to true here.
    /// </summary>
    internal bool Changed = true;

    [Browsable(true)]
    [Category("Data")]
    [Description("Default value for new cells")]
    public string NullValue { get; set; }

    public event System.EventHandler InputChanged;

    public TGrid()
    {
      InitializeComponent();
    }

    public object CellValue(int Col, int Row)
    {
      // An empty cell reads as NullValue, so callers get the configured default instead of null.
      return (Rows[Row].Cells[Col].Value != null ? Rows[Row].Cells[Col].Value : NullValue);
    }

    public double CellDoubleValue(int Col, int Row)
    {
      // An empty cell falls back to NullValue before conversion, so the result depends on what
      // CF.StrToDouble makes of that text.
      return CF.StrToDouble(Convert.ToString(Rows[Row].Cells[Col].Value != null ? Rows[Row].Cells[Col].Value : NullValue));
    }

    public void InsertRow(int Index)
    {
      Rows.Insert(Index, new object[] {});
    }

    public void SelectNextCell()
    {
      if (SelectedCells.Count == 0)
      {
        if (Rows.Count > 0 && Columns.Count > 0) Rows[0].Cells[0].Selected = true;
        return;
      }

      // Only the first entry of SelectedCells is used, and the move goes right, wrapping to the
      // next row: with 3 columns, column 2 of row 1 becomes column 0 of row 2.
      int ColIndex = SelectedCells[0].ColumnIndex;
      int RowIndex = SelectedCells[0].RowIndex;
      ClearSelection();

      if (ColIndex < Columns.Count - 1) ColIndex++;
      else
      {
        RowIndex++;
        ColIndex = 0;
      }

      // From the last cell of the last row, RowIndex reaches Rows.Count, so nothing is selected
      // and the selection stays cleared.
      if (RowIndex < Rows.Count)
      {
        // If setting CurrentCell throws, the error is swallowed and the cell is still marked
        // selected.
        try { CurrentCell = Rows[RowIndex].Cells[ColIndex]; }
        catch { }
        Rows[RowIndex].Cells[ColIndex].Selected = true;
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // The clipboard and row shortcuts do not return true, so these keys still go on to
      // base.ProcessCmdKey after the action.
      if (keyData == (Keys.Delete | Keys.Shift))
        CutToClipboard();
      if (keyData == (Keys.Insert | Keys.Shift))
        PasteClipboardValue();
      if (keyData == (Keys.X | Keys.Control))
        CutToClipboard();
      if (keyData == (Keys.C | Keys.Control))
        CopyToClipboard();
      if (keyData == (Keys.V | Keys.Control))
        PasteClipboardValue();
      if (keyData == (Keys.Subtract | Keys.Control))
        DeleteRows();
      if (keyData == (Keys.Add | Keys.Control) && SelectedRows.Count > 0)
        InsertRow(SelectedRows[0].Index);

      // Only plain Insert and Enter, Return or Tab are consumed here.
      if (keyData == Keys.Insert && SelectedRows.Count > 0)
      {
        InsertRow(SelectedRows[0].Index);
        return true;
      }
      else if (keyData == Keys.Enter || keyData == Keys.Return || keyData == Keys.Tab)
      {
        SelectNextCell();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
    {
      // Every header is rewritten because an insertion shifts all later rows: inserting at index 0
      // turns the old row "1" into "2".
      foreach (DataGridViewRow Row in Rows)
        Row.HeaderCell.Value = (Row.Index + 1).ToString();

      base.OnRowsAdded(e);
    }

    protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
    {
      foreach (DataGridViewRow Row in Rows)
        Row.HeaderCell.Value = (Row.Index + 1).ToString();

      Changed = true;
      OnInputChanged();
      base.OnRowsRemoved(e);
    }

    protected override void OnCellClick(DataGridViewCellEventArgs e)
    {
      // A click on the top-left corner cell (-1, -1) sorts rows back by their header numbers.
      if (e.RowIndex == -1 && e.ColumnIndex == -1)
      {
        Sort(new TRowIndexComparer());
      }

      base.OnCellClick(e);
    }

    protected override void OnCellValidated(DataGridViewCellEventArgs e)
    {
      OnInputChanged();
      base.OnCellValidated(e);
    }

    private void OnInputChanged()
    {
      if (InputChanged != null) InputChanged(this, new EventArgs());
    }

    private void ContMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      CM_Delete.Enabled = SelectedRows.Count > 0 || SelectedCells.Count > 0;
    }

    private void CM_Insert_Click(object sender, EventArgs e)
    {
      if (SelectedRows.Count > 0) InsertRow(SelectedRows[0].Index);
      else if (SelectedCells.Count > 0) InsertRow(SelectedCells[0].RowIndex);
      else InsertRow(Rows.Count - 1);
    }

    private void CM_Delete_Click(object sender, EventArgs e)
    {
      // Each selected cell first selects its whole row, so deleting a single cell removes that
      // entire row.
      foreach (DataGridViewCell Cell in SelectedCells) Rows[Cell.RowIndex].Selected = true;
      while (SelectedRows.Count > 0) Rows.Remove(SelectedRows[0]);
    }

    private void DeleteRows()
    {
      while (SelectedRows.Count > 0) Rows.RemoveAt(SelectedRows[0].Index);
    }

    private void CutToClipboard()
    {
      CopyToClipboard();
      while (SelectedRows.Count > 0) Rows.RemoveAt(SelectedRows[0].Index);
    }

    private void CopyToClipboard()
    {
      DataObject DO = GetClipboardContent();
      if (DO != null) Clipboard.SetDataObject(DO);
    }

    private void PasteClipboardValue()
    {
      DataGridViewCell StartCell = GetStartCell();
      if (StartCell == null) return;

      int RowIndex = StartCell.RowIndex;
      int ColIndex = StartCell.ColumnIndex;

      try
      {
        string[] Lines = Clipboard.GetText().Split('\n');
        // Clipboard text ending in a newline would otherwise yield a final empty line that
        // overwrites a row.
        if (Lines[Lines.Length - 1] == "") Array.Resize(ref Lines, Lines.Length - 1);

        while (RowIndex + Lines.Length >= Rows.Count) Rows.Add();

        for (int i = 0; i < Lines.Length; i++)
        {
          string[] Cells = Lines[i].Replace("\r", "").Split('\t');
          // Columns past the grid's right edge are dropped, and values are stored as strings.
          for (int j = 0; j < Cells.Length; j++)
            if (ColIndex + j < Columns.Count) Rows[RowIndex + i].Cells[ColIndex + j].Value = Cells[j];
        }
      }
      catch { System.Media.SystemSounds.Asterisk.Play(); }

      // Changed and InputChanged fire even when the paste failed and only the sound played.
      Changed = true;
      OnInputChanged();
    }

    private DataGridViewCell GetStartCell()
    {
      if (SelectedCells.Count == 0) return null;

      // Returns the minimum row and minimum column taken separately, so selected cells (1,2) and
      // (2,0) give cell (1,0) even though it is not selected.
      int RowIndex = Rows.Count - 1;
      int ColIndex = Columns.Count - 1;

      foreach (DataGridViewCell Cell in SelectedCells)
      {
        if (Cell.RowIndex < RowIndex) RowIndex = Cell.RowIndex;
        if (Cell.ColumnIndex < ColIndex) ColIndex = Cell.ColumnIndex;
      }

      return Rows[RowIndex].Cells[ColIndex];
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.CM_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.CM_Separator1 = new System.Windows.Forms.ToolStripSeparator();
      this.CM_Delete = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.ContMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // ContMenu
      // 
      this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CM_Insert,
            this.CM_Separator1,
            this.CM_Delete});
      this.ContMenu.Name = "ContMenu";
      this.ContMenu.Size = new System.Drawing.Size(131, 54);
      this.ContMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContMenu_Opening);
      // 
      // CM_Insert
      // 
      this.CM_Insert.Name = "CM_Insert";
      this.CM_Insert.Size = new System.Drawing.Size(130, 22);
      this.CM_Insert.Text = "Insert row";
      this.CM_Insert.Click += new System.EventHandler(this.CM_Insert_Click);
      // 
      // CM_Separator1
      // 
      this.CM_Separator1.Name = "CM_Separator1";
      this.CM_Separator1.Size = new System.Drawing.Size(127, 6);
      // 
      // CM_Delete
      // 
      this.CM_Delete.Name = "CM_Delete";
      this.CM_Delete.Size = new System.Drawing.Size(130, 22);
      this.CM_Delete.Text = "Delete row";
      this.CM_Delete.Click += new System.EventHandler(this.CM_Delete_Click);
      // 
      // TGrid
      // 
      this.ContextMenuStrip = this.ContMenu;
      this.ContMenu.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }

  internal class TRowIndexComparer : IComparer
  {
    public int Compare(object x, object y)
    {
      // Compares the header numbers as integers, so order follows the numbers written by
      // OnRowsAdded and OnRowsRemoved.
      return Convert.ToInt32((x as DataGridViewRow).HeaderCell.Value) - Convert.ToInt32((y as DataGridViewRow).HeaderCell.Value);
    }
  }
}
