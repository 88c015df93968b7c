/*
 * Converts between a string array indexed as [column, row] and an xlsx workbook via the Open XML
 * SDK. ExportToXLS writes every entry as an inline-string cell on one sheet; ReadXLSX loads one
 * worksheet, keeps its shared strings in the static Values field and passes each cell to
 * GetCellValue, which reads that field. The remaining helpers map A1-style references to
 * zero-based points and back.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;

namespace CalcEditor
{
    public static class OpenXMLTools
    {
        /// <summary>
        /// Shared strings of the workbook last opened by ReadXLSX; empty when it has none.
        /// </summary>
        private static SharedStringItem[] Values;

        #region 'Экспорт в Xlsx'

        public static void ExportToXLS(string FileName, string[,] Values)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(FileName, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                Workbook workbook = new Workbook();
                workbook.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                Sheets sheets = new Sheets();
                // This Id must match the relationship id passed to AddNewPart below, and it relies
                // on the "r" prefix declared above.
                Sheet sheet = new Sheet() { Name = "Sheet1", SheetId = 1, Id = "rId1" };
                sheets.Append(sheet);
                workbook.Append(sheets);
                workbookPart.Workbook = workbook;

                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>("rId1");
                Worksheet worksheet = new Worksheet();
                // For an array of size [3, 2] this is PointToExcelLoc(1, 2), giving "A1:C2".
                worksheet.SheetDimension = new SheetDimension() { Reference = "A1:" + PointToExcelLoc(Values.GetLength(1) - 1, Values.GetLength(0) - 1) };
                SheetData sheetData = new SheetData();

                for (int i = 0; i < Values.GetLength(1); i++)
                {
                    Row row = new Row();
                    for (int j = 0; j < Values.GetLength(0); j++)
                    {
                        // Values[j, i] is column j of row i, hence the reference for row i + 1.
                        row.Append(
                            new Cell(new InlineString(new Text(Values[j, i]))) { CellReference = PointToExcelLoc(i, j), DataType = CellValues.InlineString }
                            );
                    }
                    sheetData.Append(row);
                }

                worksheet.Append(sheetData);
                // The package is written when the using block disposes the document.
                worksheetPart.Worksheet = worksheet;
            }
        }

        #endregion

        #region 'Импорт из Xlsx'

        public static string[,] ReadXLSX(string FileName)
        {
            using (SpreadsheetDocument Document = SpreadsheetDocument.Open(FileName, false))
            {
                WorkbookPart IWorkbookPart = Document.WorkbookPart;
                // Skips worksheet parts whose dimension is just "A1"; parts without a dimension
                // also match, and First throws if none qualifies.
                WorksheetPart IWorksheetPart = IWorkbookPart.WorksheetParts.First(WSP => WSP.Worksheet.SheetDimension?.Reference?.Value != "A1");
                SheetData ISheetData = IWorksheetPart.Worksheet.Elements<SheetData>().First();

                if (IWorkbookPart.SharedStringTablePart != null)
                    Values = IWorkbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ToArray();
                else
                    Values = new SharedStringItem[0];

                string Ref = IWorksheetPart.Worksheet.SheetDimension?.Reference?.Value;
                // The corner after the colon bounds the array, e.g. "A1:C5" gives (2, 4); with no
                // dimension int.MaxValue lets the cells alone set the size.
                Point MaxAddress = Ref != null ? ExcelLocToPoint(Ref.Substring(Ref.IndexOf(":") + 1)) : new Point(int.MaxValue, int.MaxValue);

                Cell[] Cells = ISheetData.Elements<Row>().SelectMany(R => R.Elements<Cell>()).ToArray();
                Point[] Locations = new Point[Cells.Length];
                for (int i = 0; i < Cells.Length; i++)
                    Locations[i] = ExcelLocToPoint(Cells[i].CellReference);

                // An empty sheet still yields a 1 x 1 array holding null.
                int MaxX = Math.Min(MaxAddress.X, Locations.Length > 0 ? Locations.Max(P => P.X) : 0);
                int MaxY = Math.Min(MaxAddress.Y, Locations.Length > 0 ? Locations.Max(P => P.Y) : 0);
                string[,] Return = new string[MaxX + 1, MaxY + 1];

                for (int i = 0; i < Cells.Length; i++)
                {
                    Point CellLocation = Locations[i];
                    // A cell past the dimension, such as D1 under "A1:C5", throws instead of being
                    // dropped.
                    if (CellLocation.X < 0 || CellLocation.Y < 0 || CellLocation.X > MaxX || CellLocation.Y > MaxY)
                        throw new IndexOutOfRangeException();
                    Return[CellLocation.X, CellLocation.Y] = GetCellValue(Cells[i]);
                }
                return Return;
            }
        }

        private static string GetCellValue(Cell C)
        {
            if (C.DataType != null)
            {
                if (C.DataType.Value == CellValues.SharedString)
                {
                    int Index = Convert.ToInt32(C.CellValue.Text);
                    if (Index < 0 || Index >= Values.Length)
                        throw new IndexOutOfRangeException();
                    return Values[Index].InnerText;
                }
                // Other typed cells, including inline strings from ExportToXLS, return their text,
                // or their formula prefixed with "=" if one exists.
                if (C.CellFormula == null)
                    return C.InnerText;
                return "=" + C.CellFormula.Text;
            }
            else
            {
                if (C.CellFormula != null)
                    return "=" + C.CellFormula.Text;
                if (C.InnerText != null)
                    return C.InnerText;
            }
            return "Null";
        }

        #endregion

        public static Point ExcelLocToPoint(string Address)
        {
            // Letters form a base-26 column with A = 1, read from the last letter: "AB12" gives 2
            // + 1 × 26 = 28 and row 12, returned as (27, 11).
            int Row = Convert.ToInt32(new Regex(@"\d+").Match(Address).Value); int Col = 0;
            char[] Letters = new Regex(@"[A-Za-z]+").Match(Address).Value.ToCharArray();
            Array.Reverse(Letters);
            for (int i = 0; i < Letters.Length; i++)
            {
                Col += (Letters[i] - 'A' + 1) * (int)Math.Pow(26, i);
            }
            return new Point(Col - 1, Row - 1);
        }

        public static string PointToExcelLoc(int Row, int Col)
        {
            return ColumnIndexToName(Col) + (Row + 1).ToString();
        }

        public static string ColumnIndexToName(int Col)
        {
            // Bijective base 26 on the one-based column: 27 becomes 28, remainder 1 gives "B",
            // then 0 gives "A", so "AB".
            Col++;
            string Alfa = "";
            while (Col > 0)
            {
                int D = (Col - 1) % 26;
                Alfa = Convert.ToChar(D + 65) + Alfa;
                Col = (Col - 1) / 26;
            }
            return Alfa;
        }
    }
}
