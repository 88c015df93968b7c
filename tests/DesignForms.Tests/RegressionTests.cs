using System;
using System.IO;
using System.Linq;
using CalcEditor;
using ControlsLibrary;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Equations4;
using Parser;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>
    /// The editor's regression tests, added in the editor and run by TTestExecutor and by the
    /// calculation tester (070); an Excel sheet imported as script.
    /// </summary>
    public class RegressionTests
    {
        static string NewDir()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            return Dir;
        }

        static Cell Text(string Ref, string Value) { return new Cell(new InlineString(new Text(Value))) { CellReference = Ref, DataType = CellValues.InlineString }; }

        static Cell Number(string Ref, double Value) { return new Cell(new CellValue(Value)) { CellReference = Ref }; }

        static Cell Formula(string Ref, string Value) { return new Cell(new CellFormula(Value)) { CellReference = Ref }; }

        [Fact]
        public void ExcelSheet_ImportedAsScript()
        {
            string XLSX = Path.Combine(NewDir(), "Beam.xlsx");
            using (SpreadsheetDocument Document = SpreadsheetDocument.Create(XLSX, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart Book = Document.AddWorkbookPart();
                Book.Workbook = new Workbook(new Sheets(new Sheet { Name = "Beam", SheetId = 1, Id = "rId1" }));
                WorksheetPart Sheet = Book.AddNewPart<WorksheetPart>("rId1");
                Sheet.Worksheet = new Worksheet(new SheetDimension { Reference = "A1:B5" }, new SheetData(
                    new Row(Text("A1", "Span"), Number("B1", 6)),
                    new Row(Text("A2", "Load"), Number("B2", 10)),
                    new Row(Text("A3", "Moment"), Formula("B3", "B2*B1^2/8")),
                    new Row(Text("A4", "Size"), Formula("B4", "IF(B3>40,\"big\",\"small\")")),
                    new Row(Text("A5", "Negative"), Formula("B5", "-B1"))));
            }

            using (TExcelImportWizard Wizard = new TExcelImportWizard())
            {
                Wizard.LoadFile(XLSX);
                Assert.Equal(new[] { "B3", "B2", "B1", "B4" }, Wizard.Variables.Select(V => V.Cell));
                string[] Lines = Wizard.Code.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal("B3 = B2*B1↑2←/8;", Lines[0]);
                Assert.Equal("IF(B3>40) {", Lines[1]);
                // A formula the converter does not take stays as a remark.
                Assert.StartsWith("// B5=-B1  (Syntax error, unexpected '-'", Lines.Last());

                // The code is a script: with the sheet's inputs it gives the sheet's values.
                TMasterCLC Master = new TMasterCLC();
                TParser Parser = new TParser(new TLexer());
                Parser.Parse(new ExtendedTextBox { Text = "double B1 = 6;\ndouble B2 = 10;\ndouble B3;\nstring B4;" + Wizard.Code }, Master, true, true);
                Assert.Empty(Parser.Errors);
                Master.Calculate(0);
                Assert.Equal(45.0, (double)Master["B3"], 9);
                Assert.Equal("big", Master["B4"]);
            }
        }
    }
}
