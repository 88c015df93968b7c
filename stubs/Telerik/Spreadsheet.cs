// Stand-in for Telerik UI for WPF (spreadsheet): the RadSpreadsheet control holding a workbook, the workbook
// model (worksheets of text cells, addressed from 0) and its .xlsx format provider, which reads and writes the
// cells' text with DocumentFormat.OpenXml. The control draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Workbook = Telerik.Windows.Documents.Spreadsheet.Model.Workbook;
using Control = System.Windows.Controls.Control;
using OpenXmlSpreadsheet = DocumentFormat.OpenXml.Spreadsheet;

namespace Telerik.Windows.Controls
{
    public class RadSpreadsheet : Control
    {
        public Workbook Workbook { get; set; } = new Workbook();
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> worksheets = new List<Worksheet>();

        public Worksheet Add()
        {
            return Add($"Sheet{worksheets.Count + 1}");
        }

        internal Worksheet Add(string name)
        {
            var worksheet = new Worksheet(name);
            worksheets.Add(worksheet);
            return worksheet;
        }

        public IEnumerator<Worksheet> GetEnumerator() => worksheets.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Worksheet
    {
        internal Worksheet(string name)
        {
            Name = name;
            Cells = new Cells(this);
        }

        public string Name { get; }

        public Cells Cells { get; }

        internal SortedDictionary<(int Row, int Column), string> Values { get; } = new SortedDictionary<(int Row, int Column), string>();
    }

    public class Cells
    {
        private readonly Worksheet worksheet;

        internal Cells(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public CellSelection this[int rowIndex, int columnIndex] => new CellSelection(worksheet, rowIndex, columnIndex);
    }

    public class CellSelection
    {
        private readonly Worksheet worksheet;
        private readonly (int Row, int Column) index;

        internal CellSelection(Worksheet worksheet, int rowIndex, int columnIndex)
        {
            this.worksheet = worksheet;
            index = (rowIndex, columnIndex);
        }

        /// <summary>
        /// The value is kept as the given text, unlike Telerik's SetValue, which reads a string the
        /// way a user's typing is read, so a number or a formula there becomes a number or a
        /// formula.
        /// </summary>
        public void SetValue(string value)
        {
            worksheet.Values[index] = value;
        }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx
{
    public class XlsxFormatProvider
    {
        /// <summary>
        /// Keeps only each cell's text: a formula cell gives its cached value and all formatting is
        /// dropped, whereas Telerik's import rebuilds formulas, styles and value types.
        /// </summary>
        public Workbook Import(Stream input)
        {
            var workbook = new Workbook();
            using (var document = SpreadsheetDocument.Open(input, false))
            {
                var part = document.WorkbookPart;
                var strings = part.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(item => item.InnerText).ToList() ?? new List<string>();
                foreach (var sheet in part.Workbook.Sheets.Elements<Sheet>())
                {
                    var worksheet = workbook.Worksheets.Add(sheet.Name);
                    foreach (var cell in ((WorksheetPart)part.GetPartById(sheet.Id)).Worksheet.Descendants<Cell>())
                    {
                        var text = cell.DataType?.Value == CellValues.SharedString ? strings[int.Parse(cell.CellValue.Text)]
                            : cell.DataType?.Value == CellValues.InlineString ? cell.InlineString.InnerText : cell.CellValue?.Text;
                        worksheet.Values[Index(cell.CellReference)] = text;
                    }
                }
            }

            return workbook;
        }

        /// <summary>
        /// Every cell is written as an inline string, so numbers become text, and no styles,
        /// formulas or sheet settings are written; Telerik's provider keeps value types and
        /// formatting.
        /// </summary>
        public void Export(Workbook workbook, Stream output)
        {
            using (var document = SpreadsheetDocument.Create(output, SpreadsheetDocumentType.Workbook))
            {
                var part = document.AddWorkbookPart();
                part.Workbook = new OpenXmlSpreadsheet.Workbook(new Sheets());
                uint sheetId = 1;
                foreach (var worksheet in workbook.Worksheets)
                {
                    var sheetData = new SheetData();
                    foreach (var row in worksheet.Values.GroupBy(value => value.Key.Row))
                    {
                        sheetData.Append(new Row(row.Select(value => new Cell { CellReference = Reference(value.Key), DataType = CellValues.InlineString, InlineString = new InlineString(new Text(value.Value ?? string.Empty)) })) { RowIndex = (uint)row.Key + 1 });
                    }

                    var worksheetPart = part.AddNewPart<WorksheetPart>();
                    worksheetPart.Worksheet = new OpenXmlSpreadsheet.Worksheet(sheetData);
                    part.Workbook.Sheets.Append(new Sheet { Id = part.GetIdOfPart(worksheetPart), SheetId = sheetId++, Name = worksheet.Name });
                }
            }
        }

        private static (int Row, int Column) Index(string reference)
        {
            var letters = new string(reference.TakeWhile(char.IsLetter).ToArray());
            return (int.Parse(reference.Substring(letters.Length)) - 1, letters.Aggregate(0, (column, letter) => column * 26 + letter - 'A' + 1) - 1);
        }

        private static string Reference((int Row, int Column) index)
        {
            var letters = string.Empty;
            for (var column = index.Column + 1; column > 0; column = (column - 1) / 26)
            {
                letters = (char)('A' + (column - 1) % 26) + letters;
            }

            return letters + (index.Row + 1);
        }
    }
}
