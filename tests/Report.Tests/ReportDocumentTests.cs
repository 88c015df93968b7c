/*
 * Builds torsion check reports from a hand-made rectangular section and a fixed torsion result,
 * without running any calculation. The first test builds the report in memory and looks for the
 * caption key, formula lines with their printed values, an SVG picture and the properties table.
 * The second gives a report name long enough that the file path exceeds 259 characters, and
 * expects an error naming the root folder and no HTML. Both tests delete the root folder in
 * finally, but only if it was created.
 */
using System.Collections.Generic;
using System.IO;
using IxveTix;
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;
using Xunit;

namespace Report.Tests
{
    public class ReportDocumentTests
    {
        internal static ReinforcedCrossSectionVM RectangularSection(double width, double height)
        {
            var section = new ReinforcedCrossSectionVM { Name = "R" };
            // 28 is the concrete's age in days, printed beside f_cd as "fcd (28)".
            var component = new CrossSectionComponentVM(1, new VALTETIAStringDoesNotTranslate("C1"), 28)
            {
                Outline = new Points2dArrayVM(new[]
                {
                    new Point2D(-width / 2, -height / 2), new Point2D(width / 2, -height / 2),
                    new Point2D(width / 2, height / 2), new Point2D(-width / 2, height / 2),
                }, 1),
                Material = new ConcreteMaterialEcVm(20e6, 30e6, 2.9e6, 33e9, 1, new VALTETIAStringDoesNotTranslate("C30/37")),
                Area = width * height,
                TransformationCgPoint = new Point2D(0, 0),
            };
            section.Components.Add(component);
            return section;
        }

        /// <summary>
        /// The report prints these stored values instead of recomputing them. For example, its
        /// T_Rd,c line shows the inputs 2 × 0.080 m² × 1.30 MPa × 100 mm next to the stored 15.0
        /// kNm.
        /// </summary>
        internal static TorsionResultVM TorsionResult() => new TorsionResultVM
            {
                TEd = 20e3, Mx = 20e3, VEd = 0, Delta_d = 0, TRdc = 15e3, TRdmax = 80e3, TRdsl = 40e3, TRdsw = 35e3, TRd = 35e3,
                Ak = 0.08, Uk = 1.2, Tefi = 0.1, Fcd = 20e6, Fctd = 1.3e6, Fyd = 435e6, Fywd = 435e6, Asl = 8e-4, Asw = 5e-4,
                Alfacw = 1, Nu = 0.528, Theta = 0.785398, Constanta2 = 2, U = 0.571, IsNecessaryShearAndTorsion = true,
                InternalForces = new InternalForcesVM(0, 0, 0, 20e3, 0, 0, new VALTETIAStringDoesNotTranslate("Max"), "ULS1"),
                TorsionModel = new TorsionModelVM(),
                ShearCentre = new Point2D(0, 0),
                GirderName = "G1", BeamName = "B1", CombinationName = "ULS1", StationingName = "S1",
            };

        [Fact]
        public void A_torsion_check_document_is_built_from_given_results()
        {
            var result = TorsionResult();
            var root = Path.Combine(Path.GetTempPath(), "report-tests-" + System.Guid.NewGuid().ToString("N"));
            try
            {
                var input = new CalculationInputDataEc(root, "torsion") { OutputFormat = OutputFormat.All };

                var document = new Document(RectangularSection(0.3, 0.5), result, input).BuildDocumentInMemory();

                Assert.True(document.Success, document.Logger?.ToString());
                var text = document.PlainText;
                Assert.Contains("GUI_Torsion_CaptionName", text);
                Assert.Contains(@"T_{Ed}=M_{x}+V_{Ed} \Delta_{d};\;20.0\;kNm+0.0\;kN \times 0.000\;m=20.0\;kNm", text);
                Assert.Contains(@"T_{Rd,c}=2 A_{k} f_{ctd} t_{ef,i};\;2 \times 0.080\;m^{2} \times 1.30\;MPa \times 100.0\;mm=15.0\;kNm", text);
                // The resistance is max{T_Rd,c; min{T_Rd,max; T_Rd,sl; T_Rd,sw}} = max{15; min{80;
                // 40; 35}} = 35 kNm.
                Assert.Contains(@"max \lbrace 15.0\;kNm;\;min \lbrace 80.0\;kNm;\;40.0\;kNm;\;35.0\;kNm \rbrace \rbrace =35.0\;kNm", text);
                Assert.Contains("<svg", document.Html);
                // The EC2 properties table: the section's concrete is 28 days old, its age printed in days beside f_cd.
                Assert.Contains("fcd (28) = 20.00 MPa", text);
            }
            finally
            {
                if (Directory.Exists(root))
                {
                    Directory.Delete(root, true);
                }
            }
        }

        [Fact]
        public void A_report_whose_path_is_longer_than_259_characters_is_refused()
        {
            var root = Path.Combine(Path.GetTempPath(), "report-tests-" + System.Guid.NewGuid().ToString("N"));
            try
            {
                // A 250-character name plus the temporary root pushes the report path past 259
                // characters.
                var input = new CalculationInputDataEc(root, new string('t', 250));

                var built = new Document(RectangularSection(0.3, 0.5), TorsionResult(), input).BuildDocument();

                Assert.False(built.Item1);
                // Item1 holds the message type and Item3 its text, which has to contain the root
                // folder.
                Assert.Contains(built.Item2.Messages, m => m.Item1 == LoggerType.ERROR && m.Item3.Contains(root));
                Assert.Empty(Directory.GetFiles(root, "*.html"));
            }
            finally
            {
                if (Directory.Exists(root))
                {
                    Directory.Delete(root, true);
                }
            }
        }
    }
}
