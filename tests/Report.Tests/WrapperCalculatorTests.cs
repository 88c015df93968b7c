/*
 * Drives the wrapper calculator end to end on a small rectangular beam model. Each test writes a
 * model XML into its own temporary folder and saves the calculator's setup to a file. It feeds
 * that setup text into both ExecuteCalculation and CreateDocument, so the setup must be saved
 * first. CreateDocument is given the beam~res.xml path beside the model. The test then reads the
 * document and its .lst file to check the printed torsion result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Report.Tests
{
    public class WrapperCalculatorTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own GUID-named folder
        /// and the fixed names beam.xml and setup.xml never clash between tests.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "dce-tests-" + Guid.NewGuid().ToString("N"));

        public WrapperCalculatorTests()
        {
            Directory.CreateDirectory(_folder);
        }

        /// <summary>
        /// Deletes recursively, so the model, setup, results and document files go with the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// The 0.3 m × 0.5 m outline gives A = 0.15 m² and u = 1.6 m. mx is written with the
        /// default number-to-string conversion. moreForces is appended verbatim after the first
        /// InternalForces element, which lets a test add further combinations.
        /// </summary>
        private string WriteModel(double mx, string combination = "ULS1", string moreForces = "")
        {
            var path = Path.Combine(_folder, "beam.xml");
            File.WriteAllText(path,
                "<DceModel Name=\"B1\" Girder=\"G1\" Stationing=\"S1\">" +
                "<Concrete fck=\"30e6\" fctk005=\"2.0e6\" /><Steel fyk=\"500e6\" />" +
                "<Section><Outline>-0.15 -0.25; 0.15 -0.25; 0.15 0.25; -0.15 0.25</Outline></Section>" +
                "<Torsion Asl=\"8e-4\" Asw=\"5e-4\" />" +
                $"<InternalForces Combination=\"{combination}\" Extreme=\"Max\" Mx=\"{mx}\" />{moreForces}</DceModel>");
            return path;
        }

        /// <summary>
        /// Runs ExecuteCalculation for a single check type. The π/4 value and all the flags are
        /// fixed, so tests differ only in model, type and setup.
        /// </summary>
        private static bool Execute(WrapperCalculatorBase calculator, string model, Calculation.Type type, string setup) =>
            calculator.ExecuteCalculation(model, new List<Calculation.Type> { type }, Math.PI / 4,
                true, true, true, true, true, true, true, true, false, false, false, setup);

        [Fact]
        public void The_wrapper_runs_a_torsion_check_on_the_engine_and_the_report_engine_writes_its_document()
        {
            var model = WriteModel(30e3);
            var setupPath = Path.Combine(_folder, "setup.xml");
            using (var calculator = new WrapperCalculator(Calculation.Code.EN))
            {
                Assert.True(calculator.SaveSetup(setupPath, false, 0));
                var setup = File.ReadAllText(setupPath);

                Assert.True(Execute(calculator, model, Calculation.Type.Torsion, setup), calculator.GetLog());
                var results = Path.Combine(_folder, "beam~res.xml");
                Assert.True(calculator.CreateDocument(model, results, Calculation.Type.Torsion, false, setup), calculator.GetLog());

                var document = calculator.GetDocumentPath();
                Assert.True(File.Exists(document), document);
                Assert.Contains(@"T_{Rd,c}=2 A_{k} f_{ctd} t_{ef,i}", File.ReadAllText(document));
                // The formula is looked for in the document and the number in the .lst file of the
                // same name. A_k = 0.20625 × 0.40625 ≈ 0.0838 m², so T_Rd,c = 2 × 0.0838 × 1.333e6
                // × 0.09375 ≈ 20.9e3 Nm, printed as 20.9 kNm.
                var text = File.ReadAllText(Path.ChangeExtension(document, ".lst"));
                // A = 0.15 m², u = 1.6 m: t_ef = 93.75 mm, A_k = 0.20625 × 0.40625 m², f_ctd = 2.0/1.5 MPa.
                Assert.Contains(@"=20.9\;kNm", text);
            }
        }

        [Fact]
        public void A_check_of_two_combinations_reports_the_one_with_the_larger_utilisation_as_governing()
        {
            // T_Rd,c = 20.9 kNm: LOW (2.5 kNm) uses 0.12 of it, HIGH (17.1 kNm) 0.82.
            var model = WriteModel(2.5e3, "LOW", "<InternalForces Combination=\"HIGH\" Extreme=\"Max\" Mx=\"17.1e3\" />");
            var setupPath = Path.Combine(_folder, "setup.xml");
            using (var calculator = new WrapperCalculator(Calculation.Code.EN))
            {
                Assert.True(calculator.SaveSetup(setupPath, false, 0));
                var setup = File.ReadAllText(setupPath);

                Assert.True(Execute(calculator, model, Calculation.Type.Torsion, setup), calculator.GetLog());
                Assert.True(calculator.CreateDocument(model, Path.Combine(_folder, "beam~res.xml"), Calculation.Type.Torsion, false, setup),
                    calculator.GetLog());

                var text = File.ReadAllText(Path.ChangeExtension(calculator.GetDocumentPath(), ".lst"));
                // Only the governing combination is listed: HIGH with its 17.1 kNm torque, and LOW
                // not at all.
                Assert.Contains("HIGH", text);
                Assert.DoesNotContain("LOW", text);
                Assert.Contains(@"=17.1\;kNm", text);
            }
        }
    }
}
