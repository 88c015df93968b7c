/*
 * Writes a small beam form as cls XML. Its result M is q·L² divided by a given divisor, in kNm.
 * The form is used in three tests. A tester test recorded with divisor 8 passes, then fails once
 * the divisor becomes 4. A compiled calculation is run through a CalcExeConnection on the shared
 * server's port after the EMD data is loaded. The Builder's main form opens the script and shows
 * M's row in its Variables grid.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Builder;
using CalcEditor;
using Equations4;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>
    /// Results declared with a unit in the calculation tester, the warnings of a calculation compiled
    /// to C# in CalcExe, and the Variables grid of the Builder.
    /// </summary>
    [Collection("CalcExe")]
    public class EngineJobsTests
    {
        readonly CalcExeServer Server;
        /// <summary>
        /// xUnit injects the CalcExe collection's shared server; its Port is used for the
        /// connection below.
        /// </summary>
        public EngineJobsTests(CalcExeServer _Server) { Server = _Server; }

        /// <summary>A beam form whose moment M, in kNm, is a result.</summary>
        static void WriteForm(string CLS, string Divisor)
        {
            // With q = 1000 kN/m and L = 10 m, M = 1000·10²/8 = 12500 kNm for divisor 8, and 25000
            // for divisor 4. M's ESA_ID and description are what the Variables grid shows.
            File.WriteAllText(CLS, "<Root Version=\"170005\" GUID=\"3c5e7a91-0b2d-4f6e-8a1c-9d4b2e6f7a30\"><CodeEditor><SourceCode>double&lt;m,2&gt; L = 10;\ndouble&lt;kN/m,1&gt; q = 1000;\ndouble&lt;kNm,2&gt; M = q * L ↑ 2 ← / " + Divisor +
                ";</SourceCode></CodeEditor><Calculation><Variables><Variable Name=\"M\" ESA_ID=\"RESULT.M\" Description=\"Bending moment\" /></Variables></Calculation><Dialog /><Texts /></Root>");
        }

        [Fact]
        public void TesterTest_OfAResultWithAUnit_PassesAndFailsOnceTheScriptChanges()
        {
            string CLS = Path.Combine(RegressionTests.NewDir(), "Beam.cls");
            string TestIO = Path.ChangeExtension(CLS, ".TestIO");
            WriteForm(CLS, "8");
            TCalcEditor Editor = new TCalcEditor();
            Editor.LoadCLS(CLS, null);
            // An empty list from Compile means no messages, so the results can be recorded as a
            // test.
            Assert.Empty(Editor.Compile(true, false));
            TTestCollection Tests = new TTestCollection(TestIO);
            Assert.NotNull(Editor.AddAutoTest(Tests, -1, "Span 10 m", false));
            // The recorded test is saved next to the script, so the runs below find it through
            // TestIO.
            Tests.SaveToFile(TestIO);

            Assert.True(RegressionTests.Run(CLS, TestIO, out string Log), Log);
            Assert.Contains("M: 12500 == 12500", Log);

            // Only the script changes. The saved test still expects 12500, so the run fails and
            // logs 25000 != 12500.
            WriteForm(CLS, "4");
            Assert.False(RegressionTests.Run(CLS, TestIO, out Log), Log);
            Assert.Contains("M: 25000 != 12500", Log);
        }

        [Fact]
        public void CompiledToCS_Calculate_AnswersTheScriptsWarning()
        {
            string CLC = FormsTests.Compile("Check", true);
            using (var C = new CalcExeConnection(Server.Port))
            {
                // Each request has a nine-digit number and a command, with fields split by ║. The
                // cache, materials, member places, forces and member data are loaded before the
                // CLC is.
                Assert.StartsWith("DONE", C.Request("000000001 LOADDATACACHE_EMD 0║" + EmdReaderTests.Cache + "║Setup.emd"));
                Assert.StartsWith("DONE", C.Request("000000002 LOADMATERIAL_EMD 0║Materials.emd"));
                Assert.StartsWith("DONE", C.Request("000000003 INITMEMBER_EMD 0║Beam.B1║Beam.B1/Places.emd"));
                Assert.StartsWith("DONE", C.Request("000000004 LOADFORCES_EMD 0║Beam.B1║Beam.B1/InternalForces.emd"));
                Assert.StartsWith("DONE", C.Request("000000005 LOADMEMBER_EMD 0║Beam.B1║Beam.B1/Beam.emd"));
                Assert.StartsWith("DONE", C.Request("000000006 LOADCLC 0║" + CLC));
                // The reply is split on CRLF, and the first two lines carry the markers checked
                // below.
                string[] Lines = C.Request("000000007 CALCULATE 9║6║Beam.B1║EN║0").Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Contains("\uFDD2EWN\uFDD4|W1\uFDD3", Lines[0]);
                Assert.Contains("\uFDD2EWN\uFDD4\uFDD3", Lines[1]);
            }
        }

        [Fact]
        public void VariablesGrid_OfAnOpenedScript_ShowsNameEsaIdDescriptionAndUnit()
        {
            string CLS = Path.Combine(RegressionTests.NewDir(), "Beam.cls");
            WriteForm(CLS, "8");
            using (TMainForm Form = new TMainForm())
            {
                // The editor's layout file is pointed into the test's own folder before the form
                // is shown.
                Constants.CalcEditorLayoutFile = Path.Combine(Path.GetDirectoryName(CLS), "Layout.xml");
                Form.Show();
                Assert.True(Form.OpenFile(CLS));
                Form.CalcEditor.ShowVariableGrid();
                Application.DoEvents();
                DataGridView Grid = Form.CalcEditor.VariableGrid.DoubleGrid;
                // Single fails if the grid has no row for M or more than one.
                DataGridViewRow M = Grid.Rows.Cast<DataGridViewRow>().Single(R => R.Cells["DG_Symbol"].Value as string == "M");
                Assert.Equal("RESULT.M", M.Cells["DG_ESA_ID"].Value);
                Assert.Equal("Bending moment", M.Cells["DG_Description"].Value);
                Assert.Equal("kNm", M.Cells["DG_Unit"].Value);
                // NeedSave is cleared so the form is disposed without an unsaved change pending.
                Form.CalcEditor.NeedSave = false;
            }
        }
    }
}
