/*
 * Edits a custom library as a grid whose first two frozen columns hold Category and Item, while
 * every further column carries a TPropertySet in its Tag that gives the value type and
 * description. SaveXML writes a Root element with a Header of those property sets and an Items
 * list of one Item per row, and LoadXML rebuilds the columns and rows from that layout by
 * position. IM_Save.Enabled serves as the unsaved-data flag: SetUpMenu sets it, a successful
 * SaveXML clears it, and the New, Open and Close prompts read it.
 */
using Equations4;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ControlsLibrary;
using System.Text.RegularExpressions;

namespace Builder {
  public partial class CustomLibraryEditorForm : Form {
    public CustomLibraryEditorForm() {
      InitializeComponent();
      FileName = "Untitled";
      // These two columns are fixed, so every other method treats indices 0 and 1 as untyped and
      // only adds or removes columns from index 2 on.
      Grid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Category", SortMode = DataGridViewColumnSortMode.Automatic, Frozen = true });
      Grid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Item", SortMode = DataGridViewColumnSortMode.Automatic, Frozen = true });
    }

    /// <summary>
    /// Setting the name also refreshes the window title, and the value "Untitled" makes
    /// IM_Save_Click go through Save As.
    /// </summary>
    private string FileName {
      get { return _FileName; }
      set { _FileName = value; Text = SM.Get("CustomLibraryEditor") + " [" + _FileName + "]"; }
    }
    private string _FileName = "Untitled";
    private TColumnHeaderEditor HeaderEditor = new TColumnHeaderEditor();
    /// <summary>
    /// Splits an object value into members that each end with ';', and a quoted member may contain
    /// ';'; for example, 1;"a;b"; matches 1; and "a;b";.
    /// </summary>
    private Regex StructRegex = new Regex("\".*?\";|.*?;");

    private void CustomLibraryEditorForm_FormClosing(object sender, FormClosingEventArgs e) {
      if (IM_Save.Enabled) {
        DialogResult Res = MessageBox.Show(string.Format(SM.Get("CLE_New"), FileName), "", MessageBoxButtons.YesNoCancel);
        if (Res == DialogResult.Yes)
          IM_Save_Click(sender, e);
        // If IM_Save is still enabled after Yes, the save was cancelled or failed (bad data,
        // dialog cancelled or an exception), so closing is stopped to keep the data.
        if (Res == DialogResult.Cancel || (Res == DialogResult.Yes && IM_Save.Enabled))
          e.Cancel = true;
      }
    }

    private void IM_New_Click(object sender, EventArgs e) {
      if (IM_Save.Enabled) {
        DialogResult Res = MessageBox.Show(string.Format(SM.Get("CLE_New"), FileName), "", MessageBoxButtons.YesNoCancel);
        if (Res == DialogResult.Yes)
          IM_Save_Click(sender, e);
        if (Res == DialogResult.Cancel || (Res == DialogResult.Yes && IM_Save.Enabled))
          return;
      }
      // Removing at index 2 until only two columns remain keeps Category and Item.
      while (Grid.Columns.Count > 2)
        Grid.Columns.RemoveAt(2);
      Grid.Rows.Clear();
      FileName = "Untitled";
    }

    private void IM_Open_Click(object sender, EventArgs e) {
      if (IM_Save.Enabled) {
        DialogResult Res = MessageBox.Show(string.Format(SM.Get("CLE_New"), FileName), "", MessageBoxButtons.YesNoCancel);
        if (Res == DialogResult.Yes)
          IM_Save_Click(sender, e);
        if (Res == DialogResult.Cancel || (Res == DialogResult.Yes && IM_Save.Enabled))
          return;
      }
      OpenDialog.InitialDirectory = Constants.CustomLibraryFolder;
      if (OpenDialog.ShowDialog() == DialogResult.OK)
        LoadXML(OpenDialog.FileName);
    }

    private void IM_Save_Click(object sender, EventArgs e) {
      if (FileName != "Untitled")
        SaveXML(FileName);
      else
        IM_SaveAs_Click(sender, e);
    }

    private void IM_SaveAs_Click(object sender, EventArgs e) {
      if (SaveDialog.ShowDialog() == DialogResult.OK)
        SaveXML(SaveDialog.FileName);
    }

    private void IM_AddColumn_Click(object sender, EventArgs e) {
      TPropertySet PropSet = new TPropertySet("");
      if (HeaderEditor.MyShow(PropSet)) {
        // Validation and saving cast this Tag back to TPropertySet, so each column from index 2
        // needs one.
        DataGridViewTextBoxColumn Column = new DataGridViewTextBoxColumn() { HeaderText = PropSet.Descriptions["ENU"], Tag = PropSet };
        Grid.Columns.Add(Column);
      }
    }

    private void IM_ColumnProperties_Click(object sender, EventArgs e) {
      // With no current cell the index becomes -1, which the check below also rejects.
      int ColIdx = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : -1;
      if (ColIdx >= 2)
        if (HeaderEditor.MyShow(Grid.Columns[ColIdx].Tag as TPropertySet))
          Grid.Columns[ColIdx].HeaderText = (Grid.Columns[ColIdx].Tag as TPropertySet).GetDescription("ENU");
    }

    private void IM_RemoveColumn_Click(object sender, EventArgs e) {
      if ((Grid.CurrentCell != null) && (Grid.CurrentCell.ColumnIndex >= 2))
        Grid.Columns.RemoveAt(Grid.CurrentCell.ColumnIndex);
    }

    private void MM_Exit_Click(object sender, EventArgs e) {
      Close();
    }

    private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
      // The last row is skipped here, as in ValidateGrid and SaveXML, and a bad value only turns
      // the cell red without cancelling the edit.
      if ((e.ColumnIndex >= 2) && (e.RowIndex < Grid.Rows.Count - 1)) {
        TPropertySet PropSet = Grid.Columns[e.ColumnIndex].Tag as TPropertySet;
        Grid[e.ColumnIndex, e.RowIndex].Style.BackColor = IsValideValue(PropSet, e.FormattedValue.ToString()) ? Color.White : Color.Red;
      }
    }

    private void Grid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
      // A negative row index means a header click, and the first two columns are put back at
      // display positions 0 and 1 because users may reorder columns.
      if (e.RowIndex < 0) {
        Grid.Columns[0].DisplayIndex = 0;
        Grid.Columns[1].DisplayIndex = 1;
        Grid.ClearSelection();
        if (e.ColumnIndex >= 0) {
          for (int i = 0; i < Grid.Rows.Count; i++)
            Grid[e.ColumnIndex, i].Selected = true;
          Grid.CurrentCell = Grid[e.ColumnIndex, 0];
          SetUpMenu();
        }
      }
    }

    private void Grid_SelectionChanged(object sender, EventArgs e) {
      SetUpMenu();
    }

    /// <summary>
    /// Numbers use the invariant culture, so 1.5 passes and 1,5 fails, and booleans are matched
    /// case-insensitively. For an object, the number of members must equal StructMembers, and each
    /// member, without its trailing ';', is checked with that member's type. For example, members
    /// numeric and bool with 2.5;true; give 2.5 and true, which are both valid. Unlisted types
    /// return false.
    /// </summary>
    private bool IsValideValue(TPropertySet PropSet, string S) {
      switch (PropSet.Type) {
        case eOpType.otNumeric:
          double d;
          return double.TryParse(S, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d);
        case eOpType.otString:
          return true;
        case eOpType.otBool:
          S = S.ToUpper();
          return (S == "TRUE" || S == "FALSE");
        case eOpType.otObject:
          MatchCollection V = StructRegex.Matches(S);
          if (V.Count != PropSet.StructMembers.Count)
            return false;
          bool Res = true;
          for (int i = 0; i < PropSet.StructMembers.Count; i++)
            Res &= IsValideValue(new TPropertySet("") { Type = PropSet.StructMembers[i].Type }, V[i].Value.Substring(0, V[i].Length - 1));
          return Res;
      }
      return false;
    }

    private bool ValidateGrid() {
      bool Res = true;
      // Every cell is checked even after a failure, so all bad cells are painted red, not just the
      // first.
      for (int i = 2; i < Grid.Columns.Count; i++) {
        TPropertySet PropSet = Grid.Columns[i].Tag as TPropertySet;
        for (int j = 0; j < Grid.Rows.Count - 1; j++) {
          bool r = IsValideValue(PropSet, (Grid[i, j].Value ?? "").ToString());
          Grid[i, j].Style.BackColor = r ? Color.White : Color.Red;
          Res &= r;
        }
      }
      return Res;
    }

    private void SetUpMenu() {
      // The flag is recomputed from content alone, so any selection change re-enables Save while
      // rows or extra columns exist.
      IM_Save.Enabled = (Grid.Rows.Count > 1) || (Grid.Columns.Count > 2);
      IM_ColumnProperties.Enabled = IM_RemoveColumn.Enabled = (Grid.CurrentCell != null) && (Grid.CurrentCell.ColumnIndex >= 2);
    }

    #region XML Load / Save
    private void SaveXML(string _FileName) {
      try {
        if (!ValidateGrid()) {
          MessageBox.Show(SM.Get("CLE_IncorrectData"));
          return;
        }
        XmlDocument Doc = new XmlDocument();
        XmlElement Root = Doc.AppendChild(Doc.CreateElement("Root")) as XmlElement;
        Root.SetAttribute("Version", "1");
        Root.SetAttribute("Type", "CustomLibrary");
        // A new GUID is written on each save.
        Root.SetAttribute("GUID", Guid.NewGuid().ToString());
        XmlNode Header = Doc["Root"].AppendChild(Doc.CreateElement("Header"));
        XmlNode Items = Doc["Root"].AppendChild(Doc.CreateElement("Items"));
        // Columns are ordered by what the user sees, and Cols[j].Index maps each one back to its
        // storage position in the grid.
        var Cols = Grid.Columns.Cast<DataGridViewColumn>().OrderBy(C => C.DisplayIndex).ToArray();
        // The first two columns have no property set and are left out of the header, but their
        // values are still written as the first two Property elements of each Item.
        for (int i = 2; i < Cols.Length; i++)
          (Cols[i].Tag as TPropertySet).SaveToXML(Header, true);
        for (int i = 0; i < Grid.Rows.Count - 1; i++) {
          XmlElement ItemXml = Items.AppendChild(Doc.CreateElement("Item")) as XmlElement;
          for (int j = 0; j < Cols.Length; j++)
            ItemXml.AppendChild(Doc.CreateElement("Property")).InnerText = (Grid[Cols[j].Index, i].Value ?? "").ToString();
        }
        Doc.Save(_FileName);
        IM_Save.Enabled = false;
        FileName = _FileName;
      }
      catch (Exception e) {
        // After a failed save the name is reset, so the next Save asks for a file again.
        FileName = "Untitled";
        MessageBox.Show(e.Message);
      }
    }

    private void LoadXML(string S) {
      try {
        Grid.Rows.Clear();
        while (Grid.Columns.Count > 2)
          Grid.Columns.RemoveAt(2);
        XmlDocument Doc = new XmlDocument();
        Doc.Load(S);
        // Header columns are added in the saved display order, so storage index equals file
        // position.
        foreach (XmlNode Item in Doc["Root"]["Header"].ChildNodes) {
          TPropertySet PropSet = new TPropertySet(Item);
          DataGridViewTextBoxColumn Column = new DataGridViewTextBoxColumn() { HeaderText = PropSet.GetDescription("ENU"), Tag = PropSet, SortMode = DataGridViewColumnSortMode.NotSortable };
          Grid.Columns.Add(Column);
        }
        foreach (XmlNode Item in Doc["Root"]["Items"].ChildNodes) {
          int index = Grid.Rows.Add();
          // The i-th Property goes into column i, which matches the order in which SaveXML writes
          // Category, Item and then the header columns.
          for (int i = 0; i < Item.ChildNodes.Count; i++)
            Grid[i, index].Value = Item.ChildNodes[i].InnerText;
        }
        FileName = S;
      }
      catch (Exception e) {
        FileName = "Untitled";
        MessageBox.Show(e.Message);
      }
    }
    #endregion

  }
}
