/*
 * Tests the script pipeline outside the editor window. The compiler program turns a form from
 * Data/Forms into a CLC that TMasterCLC loads, fills by name and calculates, optionally also as
 * generated C#. Parse feeds a script string straight to TParser and fills a new TMasterCLC, so
 * syntax and runtime errors can be checked with their lines. The last two tests check report
 * output: Draw writes translated XML and page paragraphs, and the Renderer program turns a job
 * file into page images. Every compile or render goes to a new GUID folder under the temp path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using ControlsLibrary;
using Equations4;
using Parser;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>Scripts compiled by the parser and the compiler program, loaded from their CLC and calculated.</summary>
    public class FormsTests
    {
        /// <summary>
        /// Data/Forms under the test's base directory, also used by other test classes.
        /// </summary>
        internal static string Forms = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Forms");

        /// <summary>Compiles a form of Data/Forms with the compiler program into a new folder; gives the CLC path.</summary>
        internal static string Compile(string Form, bool CompileToCS = false)
        {
            string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));
            // Passes -CS:1 or -CS:0, the .cls path and the output folder to the compiler, and
            // requires exit code 0. The CLC takes the form's name with an upper-case extension.
            Assert.Equal(0, Compiler.Program.Main(new[] { "-CS:" + (CompileToCS ? 1 : 0), "-cls:" + Path.Combine(Forms, Form + ".cls"), "-dir:" + Dir }));
            return Path.Combine(Dir, Form + ".CLC");
        }

        static TMasterCLC Parse(string Code, out TParser Parser)
        {
            TMasterCLC MasterCLC = new TMasterCLC();
            Parser = new TParser(new TLexer());
            // The script goes in through an ExtendedTextBox as editor text would. Errors are
            // collected in Parser.Errors rather than failing the call, as the syntax-error test
            // reads them.
            Parser.Parse(new ExtendedTextBox { Text = Code }, MasterCLC, true, true);
            return MasterCLC;
        }

        [Fact]
        public void Script_CompiledLoadedAndCalculated()
        {
            TMasterCLC Master = new TMasterCLC(Compile("Beam"));
            // Inputs are set by name through the indexer before Calculate(0).
            Master["L"] = 6.0;
            Master["q"] = 10000.0;
            Master.Calculate(0);

            // The trace's error report is the assertion message, so a failure shows what went
            // wrong in the run.
            Assert.False(Master.Context.Trace.HasErrors, Master.Context.Trace.CalcExeErrorReport);
            // 45000 is 10000 × 6² / 8, checked to 6 decimals.
            Assert.Equal(45000.0, (double)Master["M"], 6);
            Assert.Equal(45000.0 / 235000000, (double)Master["Wreq"], 12);
            Assert.Equal(0.2 * 0.01 / 6, (double)Master["W"], 12);
            Assert.Equal("OK", Master["Verdict"]);
            Assert.Equal(5.0, Master["n"]);
            Assert.Equal(1024.0, Master["k"]);
            Assert.Equal(6000.0, (double)Master["mm"], 9);
            // Only M and Wreq are result variables, in that order.
            Assert.Equal(new[] { "M", "Wreq" }, Master.ParentCalc.Results.ResultVariables.Select(V => V.Name));
            // The stored 45000 is shown as "45.00 kNm", so the value is held in N·m and formatted
            // in kNm with two decimals.
            Assert.Equal("45.00 kNm", ((TDouble)Master.ParentCalc.Variables["M"]).ValueText);
        }

        [Fact]
        public void Script_CompiledToCS_GivesTheInterpretersResults()
        {
            TMasterCLC Master = new TMasterCLC(Compile("Beam", true));
            Master["L"] = 4.0;
            Master["q"] = 5000.0;
            Master.Calculate(0);
            Assert.True(Master.IsCompiled);
            // With L = 4 and q = 5000, 5000 × 4² / 8 = 10000, and the compiled run must give that
            // and 10000 / 235000000, as the interpreter would.
            Assert.Equal(new object[] { 10000.0, 10000.0 / 235000000 }, Master.RunCompiled());
        }

        [Fact]
        public void Script_WithSyntaxError_GivesTheErrorWithItsLine()
        {
            Parse("double a = 1;\ndouble b = (a + ;\ndouble c = 2;\nd = a +* 2;", out TParser Parser);
            // The lines count from 0: index 1 is the unclosed bracket, and index 3 holds two
            // errors, "+*" and the undeclared d.
            Assert.Equal(new[] { 1, 3, 3 }, Parser.Errors.Select(E => E.Line));
            Assert.StartsWith("Syntax error, unexpected ';'", Parser.Errors[0].Message);
            Assert.Equal("Unknown variable 'd' !", Parser.Errors[2].Message);

            string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string CLS = Path.Combine(Dir, "Broken.cls");
            File.WriteAllText(CLS, "<Root Version=\"170005\"><CodeEditor><SourceCode>x = 1;\nundefined1 = undefined2 + 1;</SourceCode></CodeEditor></Root>");
            var Errors = new StringWriter();
            // Console.Error is redirected to capture the compiler's messages and is restored in
            // finally, even when the exit-code assert fails.
            TextWriter Old = Console.Error;
            Console.SetError(Errors);
            try { Assert.Equal(1, Compiler.Program.Main(new[] { "-cls:" + CLS, "-dir:" + Dir })); }
            finally { Console.SetError(Old); }
            Assert.Contains("Broken.cls(2,14): error: Unknown variable 'undefined2' !", Errors.ToString());
            // A failed compile leaves no CLC behind.
            Assert.False(File.Exists(Path.Combine(Dir, "Broken.CLC")));
        }

        [Fact]
        public void Lexer_ReadsAFloatOfEitherCase_AndTheLastName()
        {
            TMasterCLC Master = Parse("double a = 2.5F;", out TParser Parser);
            Assert.Empty(Parser.Errors);
            Master.Calculate(0);
            Assert.Equal(2.5, (double)Master["a"]);
            // ReadIDs returns the names in order, including b, which ends the text with nothing
            // after it.
            Assert.Equal(new[] { "a", "b" }, new TLexer().ReadIDs(new ExtendedTextBox { Text = "a = b" }.Range));
        }

        [Fact]
        public void RuntimeErrors_EndTheRunAndAreReportedWithTheirLine()
        {
            // 1/0 and -1/0 follow double arithmetic and give infinities without an error. The
            // endless loop is stopped at Constants.WhileLimit iterations.
            TMasterCLC Master = Parse("double x = 1 / 0;\ndouble y = -1 / 0;\ndouble i = 0;\nwhile (true) { i++; }\nz = 5;", out TParser Parser);
            Assert.Empty(Parser.Errors);
            Master.Calculate(0);

            Assert.Equal(double.PositiveInfinity, Master["x"]);
            Assert.Equal(double.NegativeInfinity, Master["y"]);
            Assert.True(Master.Context.Trace.HasErrors);
            // CodeLine counts from 1 (the while is the fourth line), unlike Parser.Errors above.
            Assert.Equal(4, Master.Context.Errors.Single().CodeLine);
            Assert.Contains("Line 4: The WHILE loop exceeded the limit of " + Constants.WhileLimit + " iterations!", Master.Context.Trace.CalcExeErrorReport);
            // z reads 0.0 because the run ended at the loop, so z = 5 never ran.
            Assert.Equal(0.0, Master["z"]);

            // The unknown function is called inside the branch that is taken, so it gives exactly
            // one runtime error.
            Master = Parse("double r = 0;\nif (r == 0) { r = NotDeclared(2); }", out Parser);
            Master.Calculate(0);
            Assert.Equal("Unknown function 'NotDeclared' !", Master.Context.Errors.Single().Message);
        }

        [Fact]
        public void Draw_TranslatesTheReportAndLaysItOutInPages()
        {
            TMasterCLC Master = new TMasterCLC(Compile("Beam"));
            Master["L"] = 2.0;
            Master["q"] = 1000.0;
            XmlDocument Doc = new XmlDocument();
            // Draw writes an Output element under this Root node, which is read back below.
            Master.Context.XmlOutputNode = Doc.AppendChild(Doc.CreateElement("Root"));
            // The language index is looked up by the culture name "DE-AT".
            Master.Draw(0, Master.GetLanguageIndex("DE-AT"));

            XmlNode Output = Doc["Root"]["Output"];
            Assert.Equal("Einfeldträger", Output.ChildNodes[1].InnerText);
            // With q = 1000 and L = 2, 1000 × 2² / 8 = 500 N·m, shown as 0.50 kNm.
            Assert.Equal("M = Moment(q, L) = 0.50 kNm", Output.ChildNodes.Cast<XmlNode>().First(N => N.InnerText.StartsWith("M =")).InnerText);
            TParagraph Page = Master.Context.MF.Pars.Single();
            // The report fits on one page, whose image is 794 by 1123 pixels.
            using (var Image = Page.GetImage()) Assert.Equal(new Size(794, 1123), Image.Size);
        }

        [Fact]
        public void Renderer_RendersAJobIntoPageImages()
        {
            // The folder ends with a separator because the expected page paths are built as Dir +
            // "000.wmf".
            string Dir = Path.Combine(Path.GetTempPath(), "DesignFormsTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Dir);
            string Job = Path.Combine(Dir, "job.xml");
            // The job holds variables, a style and code with one PAGEBREAK. Its Output element
            // names the folder and lists one earlier page, old.wmf.
            File.WriteAllText(Job, "<Root><Calculation><Variables><Numeric Name=\"a\" Unit=\"mm\" Value=\"250\" Precision=\"1\" /><String Name=\"s\" Value=\"ok\" />" +
                "<Bool Name=\"b\" Value=\"1\" /></Variables><Styles><Style Name=\"Big\" Size=\"14\" /></Styles><VisualComponents /></Calculation>" +
                "<Code>TEXT(\"Job\");\ndouble c = a * 2;\nPAGEBREAK();\nif (b) { t = s + \"!\"; }</Code><Output Dir=\"" + Dir + "\"><MF>old.wmf</MF></Output></Root>");

            // Renderer's Main is static and non-public, so it is found by reflection on the
            // assembly loaded by name.
            var Main = System.Reflection.Assembly.Load("Renderer").GetType("Renderer.Program").GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            Main.Invoke(null, new object[] { new[] { Job } });

            XmlDocument Doc = new XmlDocument();
            Doc.Load(Job);
            string[] Pages = Doc["Root"]["Output"].ChildNodes.Cast<XmlNode>().Select(N => N.InnerText).ToArray();
            // After the run, Output lists exactly the two new pages and no longer holds old.wmf;
            // the PAGEBREAK splits the report into 000 and 001.
            Assert.Equal(new[] { Dir + "000.wmf", Dir + "001.wmf" }, Pages);
            using (var Image = new Bitmap(Pages[1])) Assert.Equal(794, Image.Width);
        }
    }
}
