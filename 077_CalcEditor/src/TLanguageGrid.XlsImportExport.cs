/*
 * Moves translation texts between the grid and an XLSX workbook via OpenXMLTools. Export writes
 * ticked rows as a table indexed [grid column − 1, row], with header texts in row 0, column names
 * in row 1 and cell texts below. Import reads that layout back, maps each column name to a grid
 * column and merges non-blank texts into rows found by ID.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ControlsLibrary;

namespace CalcEditor
   {
   public partial class TLanguageGrid
      {
      internal void ExportToXLS(string FileName)
         {
         try
            {
            // Unset checkboxes (null) count as unticked.
            DataGridViewRow[] Rows = Grid.Rows.Cast<DataGridViewRow>().Where(R => Convert.ToBoolean(R.Cells[0].Value)).ToArray();
            // Column 0 is dropped and two header rows are added, so with columns checkbox, ID,
            // ENU, DEU and three ticked rows the table is 3 by 5.
            string[,] tbl = new string[Grid.Columns.Count - 1, Rows.Length + 2];
            for (int c = 1; c < Grid.Columns.Count; c++)
               {
               tbl[c - 1, 0] = Grid.Columns[c].HeaderText;
               tbl[c - 1, 1] = Grid.Columns[c].Name;
               for (int i = 0; i < Rows.Length; i++)
                  tbl[c - 1, i + 2] = (Rows[i].Cells[c].Value ?? "").ToString();
               }
            OpenXMLTools.ExportToXLS(FileName, tbl);
            }
         catch (Exception ex)
            {
            MessageBox.Show(ex.Message);
            }
         }
      internal void ImportXLS(string FileName)
         {
         try
            {
            string[,] tbl = OpenXMLTools.ReadXLSX(FileName);
            // Entry r = 0 is the ID column, whose cells tbl[0, c] name the rows, so the loop
            // starts at 1.
            for (int r = 1; r < tbl.GetLength(0); r++)
               {
               int ColIdx = GetColumnIndex(tbl[r, 1], r);
               // Column 2 (the default text) and -1 (a cancelled prompt) are both skipped.
               if (ColIdx > 2)
                  for (int c = 2; c < tbl.GetLength(1); c++)
                     if (!string.IsNullOrWhiteSpace(tbl[r, c]))
                        UpdateRow(tbl[0, c], tbl[r, c], ColIdx);
               }
            }
         catch (Exception ex)
            {
            MessageBox.Show(ex.Message);
            }
         }

      /// <summary>
      /// Adds a ticked row for an unknown ID, writes only texts that differ from the default, and
      /// clears Tag so DeleteObsoleteRows keeps the row.
      /// </summary>
      void UpdateRow(string ID, string Content, int ColIndex)
         {
         if (!RowDict.TryGetValue(ID, out DataGridViewRow Row))
            {
            int Idx = Grid.Rows.Add();
            RowDict[ID] = Row = Grid.Rows[Idx];
            Row.Cells[0].Value = true;
            Row.Cells[1].Value = ID;
            }
         if (CellValue(Row.Index, 2) != Content)
            Row.Cells[ColIndex].Value = Content;
         Row.Tag = false;
         }
      /// <summary>
      /// Finds the column by name, else adds one for a specific culture with a matching
      /// three-letter Windows name, else asks the user and retries with the chosen culture. A null
      /// name goes straight to the prompt.
      /// </summary>
      int GetColumnIndex(object colName, int ExcelColIndex)
         {
         if (colName != null)
            {
            string The_Name = colName.ToString();
            if (Grid.Columns.Contains(The_Name))
               return Grid.Columns[The_Name].Index;

            var culture = GetCultureByISOName(The_Name);
            if (culture != null)
               return Grid.Columns.Add(new ETBColumn
                  {
                  HeaderText = culture.NativeName,
                  Name = culture.ThreeLetterWindowsLanguageName,
                  Width = 400
                  });
            }
         MessageBox.Show(SM.Get("UnknownLanguage").Replace("<COLNUMBER>", ExcelColIndex.ToString()));
         TNewLanguage NewLangForm = new TNewLanguage() { StartPosition = FormStartPosition.Manual };
         NewLangForm.Location = new System.Drawing.Point(Control.MousePosition.X - 50, Control.MousePosition.Y - 60);
         System.Globalization.CultureInfo ci = NewLangForm.MyShow(System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName, GetPresentCultures());
         if (ci == null)
            return -1;
         return GetColumnIndex(ci.ThreeLetterWindowsLanguageName, ExcelColIndex);
         }
      System.Globalization.CultureInfo GetCultureByISOName(string WinThreeLetter)
         {
         foreach (var culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            if (culture.ThreeLetterWindowsLanguageName == WinThreeLetter)
               return culture;
         return null;
         }
      }
   }
