/*
 * Shows every translatable text of the calculation in a grid and keeps it in step with the
 * calculation model. Column 0 is a translate checkbox, column 1 the text ID, column 2 the
 * default-language text, and each further column one language; RowDict maps IDs to rows.
 * LoadFromXml fills the grid from the model and a saved Texts node, SaveToXml writes the
 * code-level texts out, and Translate scans lexer tokens and the model and writes grid texts back
 * into model objects. A blank language cell means the text equals the default; InsertRow produces
 * that and RowValues undoes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Equations4;
using Parser;
using ControlsLibrary;

namespace CalcEditor
   {
   public partial class TLanguageGrid : UserControl
      {
      /// <summary>
      /// Host editor that supplies the calculation, lexer tokens, code editor and dialog builder;
      /// it must be set before loading or translating, since Calculation dereferences it.
      /// </summary>
      internal TCalcEditor CalcEditor;
      TCalculation Calculation => CalcEditor.MasterCLC.ParentCalc;
      /// <summary>
      /// Columns 0 and 1 are the checkbox and the ID, so every remaining column is a language; with
      /// ENU and DEU present this is 2.
      /// </summary>
      public int LangCount => Grid.Columns.Count - 2;
      /// <summary>
      /// Maps a text ID to its grid row object, which stays valid after sorting, unlike a row
      /// index.
      /// </summary>
      Dictionary<string, DataGridViewRow> RowDict = new Dictionary<string, DataGridViewRow>();


      public TLanguageGrid()
         {
         InitializeComponent();
         }
      public void SaveToXml(XmlDocument Doc, XmlNode Root)
         {
         // Sorts by ID so items are written in ID order; RowDict holds row objects, so the sort
         // does not break it.
         Grid.Sort(Grid.Columns[1], ListSortDirection.Ascending);

         XmlNode TextsNode = Root.AppendChild(Doc.CreateElement("Texts"));
         for (int i = 0; i < Grid.Rows.Count; i++)
            {
            string TextID = CellValue(i, 1);
            // Only texts from the source code are written here; header, variable, layout and
            // dialog texts are pushed into their model objects by Translate.
            if (TextID.StartsWith("TEXT_") || TextID.StartsWith("STRING_") || TextID.StartsWith("BLOCK"))
               {
               XmlElement Node = TextsNode.AppendChild(Doc.CreateElement("Item")) as XmlElement;
               // Ticked rows pass the flag true, and unticked ones also get an ID attribute.
               // RowValues with override keeps every language text, with blanks filled from the
               // default.
               if (CheckBoxValue(i))
                  CF.SaveTranslatesToXml(Node, true, TextID, RowValues(i, true));
               else
                  {
                  Node.SetAttribute("ID", TextID);
                  CF.SaveTranslatesToXml(Node, false, TextID, RowValues(i, true));
                  }
               }
            }
         }
      public void LoadFromXml(XmlElement TextsNode, XmlDocument TransDoc)
         {
         // FillTable rebuilds the language columns and the model rows before the saved texts are
         // added.
         FillTable();
         foreach (XmlNode Node in TextsNode.ChildNodes)
            {
            if (Node.Attributes["TranslateID"] != null)
               {
               // The updated ID is written back into the node before it is used, so the node and
               // the grid agree.
               Node.Attributes["TranslateID"].Value = VCID.UpdateTranslationID(Node.Attributes["TranslateID"].Value);
               InsertRow(Node.Attributes["TranslateID"].Value, true, CF.LoadTranslatesFromXml(Node, TransDoc));
               }
            else if (Node.Attributes["ID"] != null)
               {
               string ID = Node.Attributes["ID"].Value;
               // A bare six-character ID gets the TEXT_ prefix, e.g. 000123 becomes TEXT_000123,
               // before the ID update.
               if (ID.Length == 6)
                  ID = "TEXT_" + ID;
               InsertRow(VCID.UpdateTranslationID(ID), false, CF.LoadTranslatesFromXml(Node, TransDoc));
               }
            }

         // Dialog components of the listed kinds get rows keyed by their ID padded to six digits,
         // e.g. ComponentID 42 gives DIALOG_000042.
         foreach (TDialogComponent Component in CalcEditor.DialogBuilder.MainDialog.GetComponents())
            if (Component is TGroupBox || Component is TTabControl || Component is TPanel || Component is TLabel || Component is TComboBox
                || Component is TTableInput || Component is TTreeTabControl || Component is TRadioButton)
               {
               InsertRow("DIALOG_" + Component.ComponentID.ToString("000000"), Component.Translate, Component.Texts);
               }
         }
      public string GridToString()
         {
         // Gives one line per row with tab-separated cells; null cells become empty text.
         return string.Join("\r\n", Grid.Rows.Cast<DataGridViewRow>().Select(R => string.Join("\t", R.Cells.Cast<DataGridViewCell>().Select(C => C.Value))));
         }

      private void ContMenu_Opening(object sender, CancelEventArgs e)
         {
         // Column of the single selected cell, or 0 when none or several are selected. Column 2,
         // the default language, can be renamed but not deleted or made default; only columns from
         // 3 on allow those.
         int c = 0;
         if (Grid.SelectedCells.Count == 1)
            c = Grid.SelectedCells[0].ColumnIndex;
         CM_Rename.Enabled = c >= 2;
         CM_DeleteLanguage.Enabled = c >= 3;
         CM_SetDefault.Enabled = c >= 3;
         }
      private void CM_AddLanguage_Click(object sender, EventArgs e)
         {
         // The dialog opens near the mouse pointer and receives the present header texts.
         TNewLanguage NewLangForm = new TNewLanguage() { StartPosition = FormStartPosition.Manual };
         NewLangForm.Location = new Point(Control.MousePosition.X - 50, Control.MousePosition.Y - 60);
         System.Globalization.CultureInfo ci = NewLangForm.MyShow(System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName, GetPresentCultures());
         if (ci != null)
            {
            Grid.Columns.Add(new ETBColumn
               {
               HeaderText = ci.NativeName,
               Name = ci.ThreeLetterWindowsLanguageName.ToUpper(),
               SortMode = DataGridViewColumnSortMode.Automatic
               });
            // Width and NullValue are set on the column just added, which is the last one; an
            // empty NullValue makes its unset cells show blank.
            Grid.Columns[Grid.Columns.Count - 1].Width = 400;
            Grid.Columns[Grid.Columns.Count - 1].DefaultCellStyle.NullValue = "";
            }
         }
      private void CM_Rename_Click(object sender, EventArgs e)
         {
         // With no single selection Col stays 0 and nothing is renamed; otherwise the header and
         // name take the chosen culture's values.
         int Col = 0;
         if (Grid.SelectedCells.Count == 1)
            Col = Grid.SelectedCells[0].ColumnIndex;
         if (Col >= 1)
            {
            TNewLanguage NewLangForm = new TNewLanguage() { StartPosition = FormStartPosition.Manual };
            NewLangForm.Location = new Point(Control.MousePosition.X - 50, Control.MousePosition.Y - 60);
            System.Globalization.CultureInfo ci = NewLangForm.MyShow(Grid.Columns[Col].HeaderText, GetPresentCultures());
            if (ci != null)
               {
               Grid.Columns[Col].HeaderText = ci.NativeName;
               Grid.Columns[Col].Name = ci.ThreeLetterWindowsLanguageName.ToUpper();
               }
            }
         }
      private void CM_SetDefault_Click(object sender, EventArgs e)
         {
         // Uses the column of the first selected cell.
         if (Grid.SelectedCells.Count > 0)
            SetDefaultColumn(Grid.SelectedCells[0].ColumnIndex);
         }
      private void CM_DeleteLanguage_Click(object sender, EventArgs e)
         {
         int Col = 0;
         if (Grid.SelectedCells.Count == 1)
            Col = Grid.SelectedCells[0].ColumnIndex;
         // Removing the column drops that language's texts from every row; the checkbox and ID
         // columns are never removed here.
         if (Col >= 2)
            {
            if (MessageBox.Show(SM.Get("DeleteLanguagePrompt") + " \"" + Grid.Columns[Col].HeaderText + "\" ?",
                                SM.Get("DeleteLanguageCaption"),
                                MessageBoxButtons.YesNo) == DialogResult.Yes)
               Grid.Columns.RemoveAt(Col);
            }
         }


      private void IM_Export_Click(object sender, EventArgs e)
         {
         // Proposes the calculation's file name with an XLSX extension, e.g. Beam.clc becomes
         // Beam.XLSX.
         SaveDialog.FileName = Path.GetFileName(Path.ChangeExtension(Calculation.Header.FileName, "XLSX"));
         if (SaveDialog.ShowDialog() == DialogResult.OK)
            ExportToXLS(SaveDialog.FileName);
         }
      private void IM_Import_Click(object sender, EventArgs e)
         {
         OpenDialog.FileName = "";
         if (OpenDialog.ShowDialog() == DialogResult.OK)
            ImportXLS(OpenDialog.FileName);
         }

      private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
         {
         // Texts of an unticked row cannot be edited; this handler never blocks the checkbox
         // column itself.
         e.Cancel = e.ColumnIndex > 0 && !Convert.ToBoolean(Grid[0, e.RowIndex].Value);
         }
      private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
         {
         // Re-colours the row when its checkbox changes, using the same black/silver scheme as
         // InsertRow.
         if (e.ColumnIndex == 0)
            Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Convert.ToBoolean(Grid[0, e.RowIndex].Value) ? Color.Black : Color.Silver;
         else if (Grid[1, e.RowIndex].Value.ToString().StartsWith("TEXT"))
            return;
         else
            {
            // For rows other than TEXT ones the characters ↑, ↓ and ← are stripped from the edited
            // text; TEXT rows keep what was typed.
            string Val = (Grid[e.ColumnIndex, e.RowIndex].Value ?? "").ToString();
            Val = Val.Replace("↑", "").Replace("↓", "").Replace("←", "");
            Grid[e.ColumnIndex, e.RowIndex].Value = Val;
            }
         }


      public void Clear()
         {
         // Empties the rows and the ID map and removes every language column, leaving only the
         // checkbox and ID columns.
         Grid.Rows.Clear();
         RowDict.Clear();
         while (Grid.Columns.Count > 2)
            Grid.Columns.RemoveAt(2);
         }
      void FillTable()
         {
         // Language columns come from the header's Languages in enumeration order. At least one
         // language is needed, because column 2 is addressed below.
         Grid.Rows.Clear();
         while (Grid.Columns.Count > 2) Grid.Columns.RemoveAt(2);
         foreach (TLanguage Lang in Calculation.Header.Languages.Values)
            Grid.Columns.Add(new ETBColumn { HeaderText = Lang.LangName, Name = Lang.Code, Width = 400, SortMode = DataGridViewColumnSortMode.Automatic });
         // Column 2 is not edited in the grid; it changes only through Translate with UpdateFirst
         // or through SetDefaultColumn. InsertRow re-enables the checkbox per cell.
         Grid.Columns[0].ReadOnly = Grid.Columns[1].ReadOnly = Grid.Columns[2].ReadOnly = true;

         // Name and description rows are always translated. Group, table and draw-group rows use
         // their own flags and are suffixed by list index, e.g. CALC_RESULTGROUP_0.
         InsertRow("CALC_NAME", true, Calculation.Header.FormNames);
         InsertRow("CALC_DESCRIPTION", true, Calculation.Header.FormDescriptions);

         for (int i = 0; i < Calculation.ResultGroups.Count; i++)
            InsertRow("CALC_RESULTGROUP_" + i, Calculation.ResultGroups[i].TranslateName, Calculation.ResultGroups[i].Names);
         for (int i = 0; i < Calculation.ResultTables.Count; i++)
            InsertRow("CALC_RESULTTABLE_" + i, Calculation.ResultTables[i].TranslateName, Calculation.ResultTables[i].Names);
         for (int i = 0; i < Calculation.DrawGroups.Count; i++)
            InsertRow("CALC_DRAWGROUP_" + i, Calculation.DrawGroups[i].TranslateName, Calculation.DrawGroups[i].Names);
         // Layout and document rows are always translated, matching the locked checkboxes set in
         // InsertRow.
         for (int i = 0; i < Calculation.Layouts.Count; i++)
            InsertRow("LAYOUT_" + i, true, Calculation.Layouts[i].Name);
         foreach (TVariable Var in Calculation.Variables.Values)
            {
            // Each variable gives two rows, one for its description and one for its local names.
            InsertRow("VAR_DESC_" + Var.Name, Var.TranslateDesc, Var.Description);
            InsertRow("VAR_NAME_" + Var.Name, Var.TranslateName, Var.LocalNames);
            }
         InsertRow("DOCUMENT", true, Calculation.Header.URLs);
         }
      public void Translate(bool UpdateFirst, bool DeleteObsolete)
         {
         // Marks every row as obsolete. Each UpdateRow call in the passes below clears the mark,
         // so afterwards only rows no longer found in the code or the model are removed; the
         // marking must come first.
         if (DeleteObsolete)
            foreach (DataGridViewRow Row in Grid.Rows)
               Row.Tag = true;

         TranslateTexts(UpdateFirst);
         UpdateHeader(UpdateFirst);
         UpdateVarDescriptions(UpdateFirst);
         UpdateLayouts(UpdateFirst);
         UpdateDocument(UpdateFirst);
         UpdateDialog(UpdateFirst);

         if (DeleteObsolete)
            DeleteObsoleteRows();
         }
      /// <summary>
      /// Makes three passes over the lexer tokens: TEXT statements, BLOCK(...) calls and TR(...)
      /// calls. Each captured token run is reformatted and its first and last characters are
      /// dropped, so a capture reformatted as ("Hi") is stored as "Hi" with its quotes.
      /// </summary>
      void TranslateTexts(bool UpdateFirst)
         {
         string The_Calc = "";
         string The_Name = "";

         List<Token> The_TokenList = new List<Token>();

         bool T_TEXT = false;
         int T_Klammer = 0;

         foreach (Token t in CalcEditor.Lexer.TokenList)
            {
            if (T_TEXT)
               {
               // A TEXT capture ends at the next ; operator or REF token. The TEXT token itself is
               // not captured, because the flag is set only after this check.
               if ((t.Type == "OP" && t.Content == ";") || t.Type == "REF")
                  {
                  The_Calc = ParserFunctions.GetReformatedCode(The_TokenList);
                  // With TranslateOnlyTextsWithConstant set, only texts containing a double quote
                  // get a row.
                  if (The_Calc.Contains('"') || !BuilderSettings.TranslateOnlyTextsWithConstant)
                     UpdateRow("TEXT_" + The_Name, The_Calc.Substring(1, The_Calc.Length - 2), UpdateFirst);
                  T_TEXT = false;
                  }
               else
                  {
                  The_TokenList.Add(t);
                  }
               }
            if (t.Type == "VC" && t.Content == "TEXT")
               {
               T_TEXT = true;
               The_Name = new Range(CalcEditor.CodeEditor.ETB, t.Start, t.End).GetVC_ID(false);
               The_TokenList.Clear();
               }
            }

         T_TEXT = false;
         // The loop stops one token before the end so that the lookahead at i + 1 stays in range.
         for (int i = 0; i < CalcEditor.Lexer.TokenList.Count - 1; i++)
            {
            Token t = CalcEditor.Lexer.TokenList[i];
            if (T_TEXT)
               {
               The_TokenList.Add(t);
               // T_Klammer counts open parentheses; e.g. BLOCK ( a ( b ) ) gives 1, 1, 2, 2, 1, 0,
               // so the capture ends at the last closing parenthesis.
               if (t.Type == "OP" && t.Content == "(")
                  T_Klammer++;
               if (t.Type == "OP" && t.Content == ")")
                  T_Klammer--;
               if (T_Klammer == 0)
                  {
                  //fertig
                  The_Calc = ParserFunctions.GetReformatedCode(The_TokenList);
                  UpdateRow("BLOCK_" + The_Name, The_Calc.Substring(1, The_Calc.Length - 2), UpdateFirst);
                  T_TEXT = false;
                  }
               }
            if (t.Content == "BLOCK" && t.Type == "VC" && CalcEditor.Lexer.TokenList[i + 1].Type == "OP" && CalcEditor.Lexer.TokenList[i + 1].Content == "(")
               {
               T_TEXT = true;
               The_Name = new Range(CalcEditor.CodeEditor.ETB, t.Start, t.End).GetVC_ID(false);
               The_TokenList.Clear();
               }
            }
         T_TEXT = false;
         for (int i = 0; i < CalcEditor.Lexer.TokenList.Count - 1; i++)
            {
            Token t = CalcEditor.Lexer.TokenList[i];
            if (T_TEXT)
               {
               The_TokenList.Add(t);
               if (t.Type == "OP" && t.Content == "(")
                  T_Klammer++;
               if (t.Type == "OP" && t.Content == ")")
                  T_Klammer--;
               if (T_Klammer == 0)
                  {
                  //fertig
                  The_Calc = ParserFunctions.GetReformatedCode(The_TokenList);
                  // The row ID is the reformatted text's hash in eight hex digits, so identical TR
                  // texts share one row.
                  UpdateRow("STRING_" + The_Calc.GetHashCode().ToString("X8"),
                            The_Calc.Substring(1, The_Calc.Length - 2), UpdateFirst);
                  T_TEXT = false;
                  }
               }
            if (t.Content == "TR" && t.Type == "ID" && CalcEditor.Lexer.TokenList[i + 1].Type == "OP" && CalcEditor.Lexer.TokenList[i + 1].Content == "(")
               {
               T_TEXT = true;
               The_Name = new Range(CalcEditor.CodeEditor.ETB, t.Start, t.End).GetVC_ID(false);
               The_TokenList.Clear();
               }
            }
         }
      /// <summary>
      /// Pushes each header text's default into the grid and reads every language back. Name and
      /// description always take all languages; groups, tables and draw groups fall back to the
      /// default when unticked.
      /// </summary>
      void UpdateHeader(bool UpdateFirst)
         {
         int Row = UpdateRow("CALC_NAME", Calculation.Header.FormNames[0], UpdateFirst);
         Calculation.Header.FormNames = RowValues(Row, true);
         Row = UpdateRow("CALC_DESCRIPTION", Calculation.Header.FormDescriptions[0], UpdateFirst);
         Calculation.Header.FormDescriptions = RowValues(Row, true);

         for (int i = 0; i < Calculation.ResultGroups.Count; i++)
            {
            Row = UpdateRow("CALC_RESULTGROUP_" + i, Calculation.ResultGroups[i].Name, UpdateFirst);
            Calculation.ResultGroups[i].Names = RowValues(Row, false);
            Calculation.ResultGroups[i].TranslateName = CheckBoxValue(Row);
            }
         for (int i = 0; i < Calculation.ResultTables.Count; i++)
            {
            Row = UpdateRow("CALC_RESULTTABLE_" + i, Calculation.ResultTables[i].Name, UpdateFirst);
            Calculation.ResultTables[i].Names = RowValues(Row, false);
            Calculation.ResultTables[i].TranslateName = CheckBoxValue(Row);
            }
         for (int i = 0; i < Calculation.DrawGroups.Count; i++)
            {
            Row = UpdateRow("CALC_DRAWGROUP_" + i, Calculation.DrawGroups[i].Name, UpdateFirst);
            Calculation.DrawGroups[i].Names = RowValues(Row, false);
            Calculation.DrawGroups[i].TranslateName = CheckBoxValue(Row);
            }
         // Rebuilds the header's language list from columns 2 onward, so grid column order becomes
         // language order.
         Calculation.Header.Languages.Clear();
         for (int i = 2; i < Grid.Columns.Count; i++)
            {
            TLanguage Lang = new TLanguage(Grid.Columns[i].Name);
            Calculation.Header.Languages[Lang.Code] = Lang;
            }
         }
      void UpdateVarDescriptions(bool UpdateFirst)
         {
         foreach (TVariable Var in Calculation.Variables.Values)
            {
            // Index 0 of each model text array is the default-language text.
            int Row = UpdateRow("VAR_DESC_" + Var.Name, Var.Description[0], UpdateFirst);
            Var.Description = RowValues(Row, false);
            Var.TranslateDesc = CheckBoxValue(Row);

            int Row2 = UpdateRow("VAR_NAME_" + Var.Name, Var.LocalNames[0], UpdateFirst);
            Var.LocalNames = RowValues(Row2, false);
            Var.TranslateName = CheckBoxValue(Row2);
            }
         }
      void UpdateLayouts(bool UpdateFirst)
         {
         for (int i = 0; i < Calculation.Layouts.Count; i++)
            {
            int Row = UpdateRow("LAYOUT_" + i, Calculation.Layouts[i].Name[0], UpdateFirst);
            Calculation.Layouts[i].Name = RowValues(Row, true);
            }
         }
      void UpdateDocument(bool UpdateFirst)
         {
         int Row = UpdateRow("DOCUMENT", Calculation.Header.URLs[0], UpdateFirst);
         Calculation.Header.URLs = RowValues(Row, true);
         }
      void UpdateDialog(bool UpdateFirst)
         {
         foreach (TDialogComponent Component in CalcEditor.DialogBuilder.MainDialog.GetComponents())
            if (Component is TGroupBox || Component is TTabControl || Component is TPanel || Component is TLabel
                || Component is TComboBox || Component is TTableInput || Component is TTreeTabControl || Component is TRadioButton)
               {
               int Row = UpdateRow("DIALOG_" + Component.ComponentID.ToString("000000"), Component.Texts[0], UpdateFirst);
               Component.Texts = RowValues(Row, false);
               Component.Translate = CheckBoxValue(Row);
               }
         }

      void DeleteObsoleteRows()
         {
         int i = 0;
         // The index advances only when nothing was removed, since RemoveAt shifts later rows up.
         // Rows never tagged (Tag null) count as false and stay.
         while (i < Grid.Rows.Count)
            if (Convert.ToBoolean(Grid.Rows[i].Tag))
               {
               RowDict.Remove(CellValue(i, 1));
               Grid.Rows.RemoveAt(i);
               }
            else
               i++;
         }

      /// <summary>
      /// Returns the row index for ID, creating a ticked row with Text as its default when the ID
      /// is missing. An existing row's default is overwritten only when UpdateFirst is set; in both
      /// cases the obsolete mark is cleared.
      /// </summary>
      int UpdateRow(string ID, string Text, bool UpdateFirst)
         {
         if (RowDict.ContainsKey(ID))
            {
            if (UpdateFirst) RowDict[ID].Cells[2].Value = Text;
            RowDict[ID].Tag = false;
            return RowDict[ID].Index;
            }
         else
            {
            int Idx = Grid.Rows.Add(true, ID, Text);
            RowDict[ID] = Grid.Rows[Idx];
            Grid.Rows[Idx].Tag = false;
            return Idx;
            }
         }
      /// <summary>
      /// Builds one text per language from column 2 onward. An unticked row without override gives
      /// the default for every language, and blank cells always fall back to it; e.g. cells Load,
      /// blank, Last give Load, Load, Last when ticked and Load, Load, Load when not.
      /// </summary>
      internal string[] RowValues(int R, bool OverrideCheckBox)
         {
         string[] Texts = new string[LangCount];
         bool OverWrite = OverrideCheckBox || CheckBoxValue(R);
         for (int i = 0; i < LangCount; i++)
            {
            Texts[i] = CellValue(R, i + 2);
            if (!OverWrite || Texts[i] == "")
               Texts[i] = Texts[0];
            }
         return Texts;
         }
      internal void DeleteRow(string ID)
         {
         if (RowDict.ContainsKey(ID))
            {
            Grid.Rows.RemoveAt(RowDict[ID].Index);
            RowDict.Remove(ID);
            }
         }
      /// <summary>
      /// Inverse of RowValues: a value equal to the default is stored as blank, so Values Load,
      /// Load, Last become cells Load, blank, Last. Values must not be longer than LangCount.
      /// </summary>
      internal void InsertRow(string ID, bool Translate, string[] Values)
         {
         int Idx = Grid.Rows.Add();
         RowDict[ID] = Grid.Rows[Idx];
         Grid[0, Idx].Value = Translate;
         Grid[1, Idx].Value = ID;
         Grid[2, Idx].Value = Values[0];
         for (int i = 1; i < Values.Length; i++)
            Grid[i + 2, Idx].Value = Values[i] != Values[0] ? Values[i] : "";
         // These rows are always translated, so their checkbox is locked and greyed.
         if (ID.StartsWith("LAYOUT") || ID.StartsWith("DOCUMENT") || ID.StartsWith("CALC_NAME") || ID.StartsWith("CALC_DESCRIPTION"))
            {
            DataGridViewCheckBoxCell Cell = Grid[0, Idx] as DataGridViewCheckBoxCell;
            Cell.ReadOnly = true;
            Cell.FlatStyle = FlatStyle.Flat;
            Cell.Style.ForeColor = Color.DarkGray;
            }
         else
            Grid[0, Idx].ReadOnly = false;
         Grid.Rows[Idx].DefaultCellStyle.ForeColor = Translate ? Color.Black : Color.Silver;
         }
      internal string CellValue(int Row, int Col)
         {
         // Null cells read as empty text.
         return (Grid.Rows[Row].Cells[Col].Value ?? "").ToString();
         }
      internal bool CheckBoxValue(int Row)
         {
         // Out-of-range rows count as unticked.
         return Row >= 0 && Row < Grid.Rows.Count && Convert.ToBoolean(Grid.Rows[Row].Cells[0].Value);
         }
      /// <summary>
      /// Makes the language at ColIndex the default. After the source compiles, a copy of that
      /// column is inserted at 2, which pushes the old default to 3 and the chosen language to
      /// ColIndex + 1. E.g. ENU, DEU, FRA with FRA at 4 become FRA, ENU, DEU, FRA, and the last
      /// column is removed at the end.
      /// </summary>
      void SetDefaultColumn(int ColIndex)
         {
         CalcEditor.Compile(true,BuilderSettings.CompileToCS);
         if (!CalcEditor.CalculationOK)
            {
            MessageBox.Show(SM.Get("ErrorInSourceCode"));
            return;
            }
         ETBColumn col = new ETBColumn { Name = Grid.Columns[ColIndex].Name, HeaderText = Grid.Columns[ColIndex].HeaderText, ReadOnly = true, Width = 400 };
         Grid.Columns.Insert(2, col);
         string Code = CalcEditor.CodeEditor.ETB.Range.TextWithIDs;

         // Where the chosen language has a text, that text becomes the new default. Its old
         // default literal inside TEXT, BLOCK and TR calls in the code is replaced by it, and
         // every matching occurrence is replaced.
         foreach (DataGridViewRow Row in Grid.Rows)
            if (CellValue(Row.Index, ColIndex + 1) != "")
               {
               Row.Cells[2].Value = CellValue(Row.Index, ColIndex + 1);
               if (Row.Cells[1].Value.ToString().StartsWith("TEXT_"))
                  {
                  string TextID = Row.Cells[1].Value.ToString().Substring(5);
                  string OldTranslation = "→" + TextID + "TEXT(" + CellValue(Row.Index, 3) + ")";
                  string NewTranslation = "→" + TextID + "TEXT(" + CellValue(Row.Index, ColIndex + 1) + ")";
                  Code = Code.Replace(OldTranslation, NewTranslation);
                  }
               if (Row.Cells[1].Value.ToString().StartsWith("BLOCK_"))
                  {
                  string TextID = Row.Cells[1].Value.ToString().Substring(6);
                  string OldTranslation = "→" + TextID + "BLOCK(" + CellValue(Row.Index, 3) + ")";
                  string NewTranslation = "→" + TextID + "BLOCK(" + CellValue(Row.Index, ColIndex + 1) + ")";
                  Code = Code.Replace(OldTranslation, NewTranslation);
                  }
               if (Row.Cells[1].Value.ToString().StartsWith("STRING_"))
                  {
                  string OldTranslation = "TR(" + CellValue(Row.Index, 3) + ")";
                  string NewTranslation = "TR(" + CellValue(Row.Index, ColIndex + 1) + ")";
                  Code = Code.Replace(OldTranslation, NewTranslation);
                  }
               }
            else
               {
               // With no translation the text equals the old default, so the old default stays and
               // column 3 is blanked, which keeps the blank-means-default rule.
               Row.Cells[2].Value = CellValue(Row.Index, 3);
               Row.Cells[3].Value = "";
               }
         CalcEditor.CodeEditor.Code = Code;
         // The old default column becomes an ordinary editable language.
         Grid.Columns[3].ReadOnly = false;
         Grid.Columns.RemoveAt(ColIndex + 1);
         // Writes grid texts back into the model without overwriting defaults or deleting rows,
         // then refreshes the views on language 0. Undo history is cleared because the code was
         // rewritten.
         Translate(false, false);
         CalcEditor.Preview.UpdateLanguageList();
         CalcEditor.Preview.Language = 0;
         CalcEditor.VariableGrid.UpdateGrids();
         CalcEditor.DialogBuilder.UpdateContent();
         CalcEditor.DialogBuilder.MainDialog.SetLanguage(0);
         CalcEditor.ClearUNDO();
         }
      /// <summary>
      /// Collects the header texts of columns from index 1 on, which are passed to TNewLanguage
      /// with each language prompt.
      /// </summary>
      string[] GetPresentCultures()
         {
         List<string> LangNames = new List<string>();
         for (int i = 1; i < Grid.Columns.Count; i++)
            LangNames.Add(Grid.Columns[i].HeaderText);
         return LangNames.ToArray();
         }
      }
   }
