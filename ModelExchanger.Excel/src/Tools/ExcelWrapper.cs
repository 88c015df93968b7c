/*
 * Keeps a workbook's cells in memory, one sorted map per worksheet keyed by (row, column), and
 * moves them to and from an .xlsx stream with DocumentFormat.OpenXml. Open copies the stream,
 * reads every sheet, resolves shared strings and turns references such as "B3" into coordinates.
 * SetValue, GetStringValue and GetDimensionOfCurrentWorksheet then work on the current sheet,
 * which CreateWorksheet or SetCurrentWorksheet selects. They throw InvalidOperationException until
 * a sheet is selected. Save builds a new package from the maps and writes it over the stream given
 * to Open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GarveNor.CodeContracts;

namespace ModelExchanger.Tools.Excel
{
    /// <summary>
    /// Rows and columns in use on a worksheet, 1-based.
    /// </summary>
    public class ExcelWorksheetDimension
    {
        public int StartRow { get; set; }

        public int StartColumn { get; set; }

        public int EndRow { get; set; }

        public int EndColumn { get; set; }
    }

    /// <summary>
    /// Cell access to a workbook (.xlsx): worksheets by name, cells by 1-based row and column.
    /// </summary>
    public interface IExcelWrapper
    {
        /// <summary>
        /// Reads the workbook that a readable, non-empty stream holds; any other stream starts an empty one.
        /// Save writes to the same stream.
        /// </summary>
        void Open(Stream stream);

        /// <summary>
        /// Adds the worksheet, or empties it, and makes it the current one.
        /// </summary>
        void CreateWorksheet(string name);

        /// <summary>
        /// False when the workbook has no worksheet of that name.
        /// </summary>
        bool SetCurrentWorksheet(string name);

        IReadOnlyList<string> GetWorksheetNames();

        /// <summary>
        /// A number is stored as a number, anything else as its text.
        /// </summary>
        void SetValue(int row, int column, object value);

        /// <summary>
        /// The cell's text, numbers in invariant culture; null for an empty cell.
        /// </summary>
        string GetStringValue(int row, int column);

        ExcelWorksheetDimension GetDimensionOfCurrentWorksheet();

        void Save();
    }

    /// <summary>
    /// Holds the cells in memory; Open reads them with DocumentFormat.OpenXml, Save writes the whole workbook.
    /// </summary>
    public sealed class ExcelWrapper : IExcelWrapper
    {
        /// <summary>
        /// A list keeps the sheets in workbook order, which GetWorksheetNames returns and Save
        /// writes. Lookup by name is a linear search that takes the first match. Tuple keys sort by
        /// row, then column, and WriteRows relies on that order.
        /// </summary>
        private readonly List<KeyValuePair<string, SortedDictionary<(int Row, int Column), object>>> sheets = new List<KeyValuePair<string, SortedDictionary<(int Row, int Column), object>>>();
        /// <summary>
        /// The selected sheet's map, shared by reference with its entry in sheets, so edits through
        /// it reach what Save writes. It is null after Open until a sheet is selected.
        /// </summary>
        private SortedDictionary<(int Row, int Column), object> current;
        /// <summary>
        /// Set by Open and written again by Save; the wrapper never disposes it.
        /// </summary>
        private Stream stream;

        public void Open(Stream excelStream)
        {
            stream = Guard.IsNotNull(excelStream, nameof(excelStream));
            sheets.Clear();
            current = null;
            // An unreadable stream, or a seekable one of length 0, leaves a workbook with no
            // sheets. CreateWorksheet followed by Save then makes a new file.
            if (!stream.CanRead || (stream.CanSeek && stream.Length == 0)) return;
            // The package is read from an in-memory copy, taken from the stream's current
            // position, so the caller's stream stays untouched until Save.
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            memory.Position = 0;
            using (var document = SpreadsheetDocument.Open(memory, false))
            {
                var workbook = document.WorkbookPart;
                // Loaded once as a list so ReadCell can index it with the number a shared-string
                // cell holds. A workbook without the table gets an empty list.
                var sharedStrings = workbook.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(item => item.InnerText).ToList() ?? new List<string>();
                foreach (var sheet in workbook.Workbook.Sheets.Elements<Sheet>())
                {
                    var cells = new SortedDictionary<(int Row, int Column), object>();
                    var part = (WorksheetPart)workbook.GetPartById(sheet.Id);
                    foreach (var cell in part.Worksheet.Descendants<Cell>())
                    {
                        var value = ReadCell(cell, sharedStrings);
                        // Cells that ReadCell maps to null are not stored, so every key in a map
                        // has content.
                        if (value != null) cells[ParseReference(cell.CellReference)] = value;
                    }

                    sheets.Add(new KeyValuePair<string, SortedDictionary<(int Row, int Column), object>>(sheet.Name, cells));
                }
            }
        }

        public void CreateWorksheet(string name)
        {
            Guard.IsNotNullOrWhiteSpace(name, nameof(name));
            // An existing sheet keeps its place in the list and is emptied in place. A new one is
            // appended last and becomes current.
            if (SetCurrentWorksheet(name))
            {
                current.Clear();
                return;
            }

            current = new SortedDictionary<(int Row, int Column), object>();
            sheets.Add(new KeyValuePair<string, SortedDictionary<(int Row, int Column), object>>(name, current));
        }

        public bool SetCurrentWorksheet(string name)
        {
            // With no match, FirstOrDefault yields a default pair whose Value is null, which the
            // next line tests. Names compare ordinally and case-sensitively.
            var sheet = sheets.FirstOrDefault(item => item.Key == name);
            if (sheet.Value == null) return false;
            current = sheet.Value;
            return true;
        }

        public IReadOnlyList<string> GetWorksheetNames() => sheets.Select(item => item.Key).ToList();

        public void SetValue(int row, int column, object value)
        {
            CheckCurrent();
            // Null or "" removes the cell instead of storing it, so GetStringValue returns null
            // for it afterwards.
            if (value == null || (value is string text && text.Length == 0))
            {
                current.Remove((row, column));
                return;
            }

            // Each numeric type accepted by IsNumber is stored as a double, e.g. int 3 and 3.0m
            // both become 3.0. Anything else is stored as invariant text, e.g. true as "True".
            // Save writes these as number and inline-string cells.
            current[(row, column)] = IsNumber(value) ? (object)Convert.ToDouble(value, CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public string GetStringValue(int row, int column)
        {
            CheckCurrent();
            // A number is returned as the invariant text of its double, e.g. 2.5 as "2.5".
            return current.TryGetValue((row, column), out var value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
        }

        public ExcelWorksheetDimension GetDimensionOfCurrentWorksheet()
        {
            CheckCurrent();
            // A sheet without cells gives 0 for all four bounds.
            if (current.Count == 0) return new ExcelWorksheetDimension();
            // Each bound is taken separately over all keys, so cells at (2,5) and (7,1) give rows
            // 2–7 and columns 1–5, a box that can include empty cells.
            return new ExcelWorksheetDimension
            {
                StartRow = current.Keys.Min(key => key.Row), StartColumn = current.Keys.Min(key => key.Column),
                EndRow = current.Keys.Max(key => key.Row), EndColumn = current.Keys.Max(key => key.Column),
            };
        }

        public void Save()
        {
            Guard.IsNotNull(stream, nameof(stream));
            // Rewinding and truncating makes the new workbook replace the old bytes, leaving no
            // tail of a longer earlier file. A non-seekable stream is written from its current
            // position.
            if (stream.CanSeek)
            {
                stream.Position = 0;
                stream.SetLength(0);
            }

            var memory = new MemoryStream();
            // Disposing the document finishes writing the package into memory, so the copy to
            // stream happens after the using block.
            using (var document = SpreadsheetDocument.Create(memory, SpreadsheetDocumentType.Workbook))
            {
                var workbook = document.AddWorkbookPart();
                workbook.Workbook = new Workbook(new Sheets());
                // SheetId runs 1, 2, 3… in list order. Id is the relationship id of the part just
                // added.
                uint sheetId = 1;
                foreach (var sheet in sheets)
                {
                    var part = workbook.AddNewPart<WorksheetPart>();
                    part.Worksheet = new Worksheet(WriteRows(sheet.Value));
                    workbook.Workbook.Sheets.Append(new Sheet { Id = workbook.GetIdOfPart(part), SheetId = sheetId++, Name = sheet.Key });
                }
            }

            memory.Position = 0;
            memory.CopyTo(stream);
            stream.Flush();
        }

        private static SheetData WriteRows(SortedDictionary<(int Row, int Column), object> cells)
        {
            var data = new SheetData();
            // GroupBy keeps first-appearance order, and the sorted keys make rows ascending with
            // columns ascending inside each row.
            foreach (var row in cells.GroupBy(cell => cell.Key.Row))
            {
                var element = new Row { RowIndex = (uint)row.Key };
                foreach (var cell in row)
                {
                    // E.g. column 28, row 4 gives "AB4".
                    var reference = ColumnName(cell.Key.Column) + cell.Key.Row;
                    // SetValue and ReadCell store only doubles and strings, so every non-double is
                    // a string. Doubles use "R" so ReadCell parses back the same value. Strings
                    // are inline, with spaces preserved so leading and trailing blanks survive,
                    // and Save writes no shared string table.
                    element.Append(cell.Value is double number
                        ? new Cell { CellReference = reference, DataType = CellValues.Number, CellValue = new CellValue(number.ToString("R", CultureInfo.InvariantCulture)) }
                        : new Cell { CellReference = reference, DataType = CellValues.InlineString, InlineString = new InlineString(new Text((string)cell.Value) { Space = SpaceProcessingModeValues.Preserve }) });
                }

                data.Append(element);
            }

            return data;
        }

        private static object ReadCell(Cell cell, IReadOnlyList<string> sharedStrings)
        {
            var type = cell.DataType?.Value;
            // An inline string keeps its text in its own element, not in CellValue, so it is read
            // before CellValue.
            if (type == CellValues.InlineString) return cell.InlineString?.InnerText;
            var text = cell.CellValue?.Text;
            if (text == null) return null;
            // A shared-string cell holds an index into the list loaded by Open.
            if (type == CellValues.SharedString) return sharedStrings[int.Parse(text, CultureInfo.InvariantCulture)];
            // A number cell, or one with no type, becomes a double when its text parses in
            // invariant culture. Any other type, or unparsable text, is returned as raw text, e.g.
            // a boolean cell as "1".
            if ((type == null || type == CellValues.Number) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) return number;
            return text;
        }

        private static (int Row, int Column) ParseReference(string reference)
        {
            // Expects uppercase letters then digits. The letters are read in base 26 with
            // A=1…Z=26, so "AB12" gives column 1×26+2=28, row 12.
            var match = Regex.Match(reference, "^([A-Z]+)([0-9]+)$");
            var column = match.Groups[1].Value.Aggregate(0, (sum, letter) => sum * 26 + letter - 'A' + 1);
            return (int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture), column);
        }

        private static string ColumnName(int column)
        {
            var name = string.Empty;
            // The inverse of ParseReference, base 26 without a zero digit, hence column−1 at each
            // step. For 28: 27%26=1 gives 'B', then (27)/26=1 gives 'A', so the result is "AB".
            // For 26 it is "Z", and 0 gives "".
            for (; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        /// <summary>
        /// Only these exact boxed types count, so a numeric string such as "5" or a char is stored
        /// as text.
        /// </summary>
        private static bool IsNumber(object value) => value is double || value is float || value is decimal || value is int || value is long || value is short || value is uint || value is ulong || value is ushort || value is byte;

        private void CheckCurrent()
        {
            if (current == null) throw new InvalidOperationException("No worksheet is selected.");
        }
    }
}
