/*
 * Drives the regression-test tools end to end. WriteForm writes a small beam form, and AddTest
 * loads it into a TCalcEditor, compiles it and records two automatic tests into a TestIO file
 * beside it. Run replays that file through TTestExecutor and returns the pass result and the log.
 * Rewriting the form with another divisor or an incomplete expression then shows failing tests and
 * a run that throws. RunTester writes a one-group project and runs it in the CalcTester window.
 * The Excel test builds workbooks with the OpenXML SDK and checks what ReadXLSX and
 * TExcelImportWizard make of them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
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
        internal static string NewDir()
        {
            // A new GUID-named folder under the temp path, created before it is returned. Other
            // test classes use it too.
            string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            return Dir;
        }

        /// <summary>A beam form whose moment M is a result (its ESA id starts with RESULT.).</summary>
        static void WriteForm(string CLS, string Divisor)
        {
            // The divisor is spliced into the source: "8" gives M = 10 × 6² / 8 = 45, "4" gives
            // 90, and "8 +" leaves the expression incomplete. The ↑ … ← pair is how the script
            // writes a power, as the Excel conversion below also produces from ^.
            File.WriteAllText(CLS, "<Root Version=\"170005\" GUID=\"0d8e6f4c-2b1a-4c3e-9f5d-7a6b5c4d3e2f\"><CodeEditor><SourceCode>double L = 6;\ndouble q = 10;\ndouble M = q * L ↑ 2 ← / " + Divisor +
                ";</SourceCode></CodeEditor><Calculation><Variables><Variable Name=\"M\" ESA_ID=\"RESULT.M\" /></Variables></Calculation><Dialog /><Texts /></Root>");
        }

        /// <summary>Writes the form and a test of it added in the editor; gives the test list's path.</summary>
        internal static string AddTest(string CLS)
        {
            // The test list sits beside the form, as Beam.TestIO next to Beam.cls.
            string TestIO = Path.ChangeExtension(CLS, ".TestIO");
            WriteForm(CLS, "8");
            // The editor stays open: the test executors compile with it, as in the Builder.
            TCalcEditor Editor = new TCalcEditor();
            Editor.LoadCLS(CLS, null);
            // The form must compile with no errors before tests can be recorded from it.
            Assert.Empty(Editor.Compile(true, false));
            TTestCollection Tests = new TTestCollection(TestIO);
            // Both calls must return a test. The second, with the flag set, is the one whose log
            // later reports picture and XML comparisons.
            Assert.NotNull(Editor.AddAutoTest(Tests, -1, "Span 6 m", false));
            Assert.NotNull(Editor.AddAutoTest(Tests, -1, "Report", true));
            // Written to the file that Run reads back through ReadTestIOFile.
            Tests.SaveToFile(TestIO);
            return TestIO;
        }

        internal static bool Run(string CLS, string TestIO, out string Log)
        {
            TTestExecutor Executor = new TTestExecutor(CLS);
            // Initialize is called before the test list is read and run.
            Executor.Initialize();
            // True when every test passes. The first test below gives true, and false once the
            // script changes.
            bool Passed = Executor.RunTests(Executor.ReadTestIOFile(TestIO).ToList());
            Log = Executor.TestsLog.Text;
            return Passed;
        }

        [Fact]
        public void RegressionTest_AddedInTheEditor_PassesAndFailsOnceTheScriptChanges()
        {
            string CLS = Path.Combine(NewDir(), "Beam.cls");
            string TestIO = AddTest(CLS);

            // The log is the assertion message, so a failing run shows it.
            Assert.True(Run(CLS, TestIO, out string Log), Log);
            // The recorded value is 45 = 10 × 6² / 8.
            Assert.Contains("M: 45 == 45", Log);
            Assert.Contains("Test \"Span 6 m\" PASSED.", Log);
            // The report test compares the drawn report with its saved picture and XML output.
            Assert.Contains("Different pixels = 0", Log);
            Assert.Contains("Test \"Report\" PASSED.", Log);

            // Only the form is rewritten: M becomes 90 while the recorded test still expects 45,
            // so both tests fail.
            WriteForm(CLS, "4");
            Assert.False(Run(CLS, TestIO, out Log), Log);
            Assert.Contains("M: 90 != 45", Log);
            Assert.Contains("Test \"Span 6 m\" FAILED!", Log);
            Assert.Contains("XML serialization is different.", Log);
            Assert.Contains("Test \"Report\" FAILED!", Log);
        }

        internal static T Find<T>(Control Parent) where T : Control
        {
            // A depth-first search that checks each child before that child's descendants,
            // returning the first control of type T or null.
            foreach (Control C in Parent.Controls)
            {
                if (C is T Found) return Found;
                T Inner = Find<T>(C);
                if (Inner != null) return Inner;
            }
            return null;
        }

        /// <summary>
        /// The tester (070) shown on a project of one group holding a new form (Beam.cls in Dir) with its test
        /// list, as it reopens the project it had last; the group's tests run (a minute at most) into the log.
        /// Level 2 runs the test list on its own.
        /// </summary>
        internal static CalculationTester.CalcTester RunTester(string Dir, out ExtendedTextBox Log, int Level = 0)
        {
            string CLS = Path.Combine(Dir, "Beam.cls");
            string TestIO = AddTest(CLS);
            string Project = Path.Combine(Dir, "Beams.xml");
            // The project nests a group "Beams" over a CalcTest node for the form, which holds a
            // TestList node for the test file.
            File.WriteAllText(Project, "<Root><Node Type=\"Group\" Text=\"Beams\"><Node Type=\"CalcTest\" Text=\"" + CLS + "\"><Node Type=\"TestList\" Text=\"" + TestIO + "\" /></Node></Node></Root>");
            // The setting is written before the tester is constructed, since the tester opens the
            // project it had last.
            CalculationTester.Properties.Settings.Default.Project = Project;
            CalculationTester.CalcTester Tester = new CalculationTester.CalcTester();
            Tester.Show();
            TreeView Tree = Find<TreeView>(Tester);
            Tree.SelectedNode = Tree.Nodes[0];
            // Level 0 leaves the group selected. Each level steps to the first child: 1 is the
            // CalcTest node, 2 the TestList.
            for (int i = 0; i < Level; i++) Tree.SelectedNode = Tree.SelectedNode.Nodes[0];
            Find<ToolStrip>(Tester).Items["IM_RunTest"].PerformClick();
            Log = Find<ExtendedTextBox>(Tester);
            // The test run advances on window messages, so they are pumped every 10 ms until
            // "PASSED" appears or 60 seconds pass. A timeout only ends the loop; the caller's
            // asserts then fail.
            for (Stopwatch Time = Stopwatch.StartNew(); !Log.Text.Contains("PASSED") && Time.Elapsed.TotalSeconds < 60; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
            return Tester;
        }

        [Fact]
        public void CalculationTester_RunsATestSet()
        {
            CalculationTester.CalcTester Tester = RunTester(NewDir(), out ExtendedTextBox Log);
            try
            {
                Assert.Contains("Test \"Span 6 m\" PASSED.", Log.Text);
                // The log starts with the selected node's text, here the group.
                Assert.StartsWith("Beams {", Log.Text);
                // The first node below the test list turns green once its tests pass.
                Assert.Equal(System.Drawing.Color.Green, Find<TreeView>(Tester).Nodes[0].Nodes[0].Nodes[0].Nodes[0].ForeColor);
            }
            finally
            {
                Tester.Hide();
                // Hidden and disposed in finally, so the window goes away even when an assert
                // fails.
                Tester.Dispose();
            }
        }

        [Fact]
        public void CalculationTester_RunsATestListOnItsOwn()
        {
            CalculationTester.CalcTester Tester = RunTester(NewDir(), out ExtendedTextBox Log, 2);
            try
            {
                Assert.Contains("Test \"Span 6 m\" PASSED.", Log.Text);
                // Run from the test list, the log starts with the list's file name.
                Assert.StartsWith("Beam.TestIO {", Log.Text);
            }
            finally
            {
                Tester.Hide();
                Tester.Dispose();
            }
        }

        [Fact]
        public void RegressionTest_OfAFormThatNoLongerCompiles_DoesNotRunOnItsOldCLC()
        {
            string CLS = Path.Combine(NewDir(), "Beam.cls");
            string TestIO = AddTest(CLS);
            Assert.True(Run(CLS, TestIO, out string Log), Log);

            WriteForm(CLS, "8 +");
            // The form no longer compiles, and Run throws instead of running the tests on the
            // Beam.CLC left by the previous run.
            Assert.Throws<InvalidOperationException>(() => Run(CLS, TestIO, out Log));
        }

        /// <summary>
        /// A text cell stored as an inline string, carrying its A1 reference.
        /// </summary>
        static Cell Text(string Ref, string Value) { return new Cell(new InlineString(new Text(Value))) { CellReference = Ref, DataType = CellValues.InlineString }; }

        /// <summary>
        /// A numeric cell carrying its reference.
        /// </summary>
        static Cell Number(string Ref, double Value) { return new Cell(new CellValue(Value)) { CellReference = Ref }; }

        /// <summary>
        /// A formula cell with only the formula and no cached value.
        /// </summary>
        static Cell Formula(string Ref, string Value) { return new Cell(new CellFormula(Value)) { CellReference = Ref }; }

        [Fact]
        public void ExcelSheet_ImportedAsScript()
        {
            string XLSX = Path.Combine(NewDir(), "Beam.xlsx");
            using (SpreadsheetDocument Document = SpreadsheetDocument.Create(XLSX, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart Book = Document.AddWorkbookPart();
                // The sheet's Id "rId1" must match the relationship id given to the worksheet part
                // on the next line, so the workbook can find its sheet.
                Book.Workbook = new Workbook(new Sheets(new Sheet { Name = "Beam", SheetId = 1, Id = "rId1" }));
                WorksheetPart Sheet = Book.AddNewPart<WorksheetPart>("rId1");
                // This workbook declares its dimension A1:B5, and the second workbook leaves it
                // out.
                Sheet.Worksheet = new Worksheet(new SheetDimension { Reference = "A1:B5" }, new SheetData(
                    new Row(Text("A1", "Span"), Number("B1", 6)),
                    new Row(Text("A2", "Load"), Number("B2", 10)),
                    new Row(Text("A3", "Moment"), Formula("B3", "B2*B1^2/8")),
                    new Row(Text("A4", "Size"), Formula("B4", "IF(B3>40,\"big\",\"small\")")),
                    new Row(Text("A5", "Negative"), Formula("B5", "-B1"))));
            }

            // A sheet need not state its dimension.
            string Plain = Path.Combine(NewDir(), "Plain.xlsx");
            using (SpreadsheetDocument Document = SpreadsheetDocument.Create(Plain, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart Book = Document.AddWorkbookPart();
                Book.Workbook = new Workbook(new Sheets(new Sheet { Name = "Beam", SheetId = 1, Id = "rId1" }));
                Book.AddNewPart<WorksheetPart>("rId1").Worksheet = new Worksheet(new SheetData(new Row(Text("A1", "Span"), Number("B1", 6))));
            }
            string[,] Table = OpenXMLTools.ReadXLSX(Plain);
            // The first index is the column and the second the row: B1 is Table[1,0], and the
            // number 6 reads back as "6".
            Assert.Equal(new[] { "Span", "6" }, new[] { Table[0, 0], Table[1, 0] });

            using (TExcelImportWizard Wizard = new TExcelImportWizard())
            {
                Wizard.LoadFile(XLSX);
                // The wizard lists B3, then its inputs B2 and B1, then B4. B5 is not among them.
                Assert.Equal(new[] { "B3", "B2", "B1", "B4" }, Wizard.Variables.Select(V => V.Cell));
                // Splits on both CRLF and LF and drops empty lines, so the checks below see only
                // code lines.
                string[] Lines = Wizard.Code.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                // The input cells come first, declared with the sheet's values.
                Assert.Equal(new[] { "double B2 = 10;", "double B1 = 6;", "B3 = B2*B1↑2←/8;", "IF(B3>40) {" }, Lines.Take(4));
                // A formula the converter does not take stays as a remark.
                Assert.StartsWith("// B5=-B1  (Syntax error, unexpected '-'", Lines.Last());

                // The code is a script: it gives the sheet's values.
                TMasterCLC Master = new TMasterCLC();
                TParser Parser = new TParser(new TLexer());
                // B3 and B4 are declared ahead of the wizard's code, which assigns them without
                // declaring them. The result is B3 = 10 × 6² / 8 = 45, and since 45 > 40, B4 =
                // "big".
                Parser.Parse(new ExtendedTextBox { Text = "double B3;\nstring B4;" + Wizard.Code }, Master, true, true);
                Assert.Empty(Parser.Errors);
                Master.Calculate(0);
                Assert.Equal(45.0, (double)Master["B3"], 9);
                Assert.Equal("big", Master["B4"]);
            }
        }
    }
}
