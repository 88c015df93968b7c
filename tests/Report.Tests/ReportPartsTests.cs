/*
 * Tests report building blocks: force rows, the HTML-to-plain-text copy, saving an STL surface,
 * principal stress resultants, and equation classes for AASHTO, EC2, EC2 2023 and national
 * variants. Most equation tests follow one pattern. A view model is built with chosen SI numbers
 * and rendered through the equation class with Settings() and a Variables of the same code and
 * unit system. The test then searches its HtmlString for a LaTeX fragment. The report tests run
 * one at a time (see the assembly-level setting).
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxveTix;
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using QuantumConcepts.Formats.StereoLithography;
using Xunit;

namespace Report.Tests
{
    public class ReportPartsTests
    {
        [Fact]
        public void Force_rows_label_Vy_with_its_own_symbol_and_drop_repeats_of_other_combinations()
        {
            var variables = new Variables(UnitSystem.METRIC, Code.EC2);
            // Only the second force value is set (5e3); Settings = eVy makes the row present Vy.
            var row = new InternalForcesVM(0, 5e3, 0, 0, 0, 0, new VALTETIAStringDoesNotTranslate("Max"), "ULS1") { Settings = InternalForcesSettings.eVy };
            // Single also asserts the row yields exactly one document value.
            Assert.Equal("V<sub>t,y</sub>", ActionInternalForces.GetDocumentValues(row, variables).Single().TeXAbbrevitation);

            // The same forces from another combination are one row of the acting forces table.
            var repeat = new InternalForcesVM(0, 5e3, 0, 0, 0, 0, new VALTETIAStringDoesNotTranslate("Max"), "ULS2") { Settings = InternalForcesSettings.eVy };
            // ComparerAll treats the two rows as equal even though their combination names differ,
            // so Distinct leaves one.
            Assert.Single(new[] { row, repeat }.Distinct(new ComparerAll()));
        }

        [Fact]
        public void The_plain_text_copy_keeps_the_text_between_pictures_scripts_and_styles()
        {
            var root = Path.Combine(Path.GetTempPath(), "report-tests-" + System.Guid.NewGuid().ToString("N"));
            try
            {
                // The builder writes into root; "plain" names the output, which is then read back
                // as plain.lst.
                var builder = new WebHtmlDocumentBuilder(new CalculationInputDataEc(root, "plain"));
                var html = "<html><body><p>Before</p><svg><text>A</text></svg><p>Middle</p><svg><text>B</text></svg>"
                    + "<script>x()</script><p>Between</p><script>y()</script><style>p{}</style><p>Kept</p><style>b{}</style><p>After</p></body></html>";

                // Item1 of the returned tuple is the success flag.
                Assert.True(builder.CreateDocumentFromHtml(html).Item1);

                var text = File.ReadAllText(Path.Combine(root, "plain.lst"));
                // Middle, Between and Kept each sit between two blocks of the same kind, so a
                // removal running from the first opening tag to the last closing tag of that kind
                // would drop them.
                foreach (var word in new[] { "Before", "Middle", "Between", "Kept", "After" })
                {
                    Assert.Contains(word, text);
                }
                // Script bodies are removed, not copied as text.
                Assert.DoesNotContain("x()", text);
            }
            finally
            {
                // Guarded, because the folder exists only if the builder created it.
                if (Directory.Exists(root))
                {
                    Directory.Delete(root, true);
                }
            }
        }

        [Fact]
        public void An_interaction_surface_is_saved_under_a_bare_file_name()
        {
            var root = Path.Combine(Path.GetTempPath(), "report-tests-" + System.Guid.NewGuid().ToString("N"));
            var current = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(root);
            try
            {
                // SaveAsBinary gets a bare file name, which resolves against the current
                // directory, so the test points that at root and restores it in finally.
                Directory.SetCurrentDirectory(root);
                new STLDocument().SaveAsBinary("surface.stl");
                // A binary STL is an 80-byte header plus a 4-byte triangle count, so an empty
                // document is 84 bytes.
                Assert.Equal(84, new FileInfo(Path.Combine(root, "surface.stl")).Length);
            }
            finally
            {
                // The current directory is restored before the folder is deleted, so the process
                // is not left in a removed directory.
                Directory.SetCurrentDirectory(current);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void Principal_resultant_forces_list_the_extreme_that_has_input_forces_when_the_other_has_none()
        {
            var forces = new InternalForcesVM(-100e3, 20e3, 5e3, new VALTETIAStringDoesNotTranslate("Min"));
            var result = new LinearStressResultVM();
            // The Max principal result has no input forces; only the Min one carries them.
            result.AllLinearStressResults.Add(new LinearStressOneResultVM(ELinearStressResultTypeId.Max_Stress_Principal));
            result.AllLinearStressResults.Add(new LinearStressOneResultVM(ELinearStressResultTypeId.Min_Stress_Principal)
                { InputInternalForces = new InputInternalForcesReinfCssVM(forces, forces, null, null, ", ") });

            // Assert.Same checks reference identity: the list holds the very forces object given
            // to the Min result.
            Assert.Same(forces, result.PrincipalTotalResultantForces.Single());
        }

        /// <summary>
        /// Every equation test uses the temp folder, an empty string and the name "equation" for
        /// its input data.
        /// </summary>
        private static DocumentSettings Settings(Code code, UnitSystem unitSystem) =>
            new DocumentSettings(new CalculationInputData(code, unitSystem, Path.GetTempPath(), string.Empty, "equation"));

        [Fact]
        public void The_minimum_transverse_reinforcement_equation_in_SI_units_shows_the_constant_for_f_c_in_MPa()
        {
            // Stresses are in Pa (420e6 and 25e6), so the SI form of the equation is rendered.
            var vm = new MinTransvReinfAreaAASHTOVM(2e-4, 1e-4, 0.5, 1, 1, 0.3, 420e6, 25e6, null);

            var html = new AASHTO_5_7_2_5_Equation(vm, Settings(Code.AASHTO, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.AASHTO)).HtmlString;

            // The asserted coefficient is the one the test name ties to f'c in MPa.
            Assert.Contains(@"\dfrac{0.0830 \lambda", html);
        }

        [Fact]
        public void The_AASHTO_concrete_tensile_stress_limit_in_SI_units_converts_the_ksi_cap_and_root_term()
        {
            var line = new StressLimitationConcreteTensResultsLineAASHTOVM("ULS1", "Max", "M", EStressLimitCheckTypeAAs.e5_9_2_3_2b, new InternalForcesVM(),
                1e6, 2e6, 0.5, 1, 0, 0, null) { Fc = 30e6, Lambda = 1 };

            var html = new ConcreteTensileEquationAASHTO(line, Settings(Code.AASHTO, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.AASHTO)).HtmlString;

            // The ksi-based cap 0.3 and root coefficient 0.0948 each appear multiplied by 6.895,
            // the MPa per ksi factor, in the SI rendering.
            Assert.Contains(@"min \lbrace 0.0948 \lambda \sqrt{{f'_{c}} \times 6.895};\;0.3 \times 6.895 \rbrace", html);
        }

        [Fact]
        public void A_reinforcement_ratio_that_passes_the_AASHTO_minimum_of_0_015_is_shown_at_or_above_it()
        {
            // As/Ag = 0.002/0.1 = 0.02, which is at least 0.015, so the check passes.
            var result = new SecondOrderEffectResultAASHTOVM { As = 0.002, Ag = 0.1, Ratio_5642_1_4 = 0.02, Check_5642_1 = true, Provide_Check_5642_4 = true, Check_5642_4 = true };

            var html = new AsMinEquation5_6_4_2_1_4(result, Settings(Code.AASHTO, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.AASHTO)).HtmlString;

            // A passing ratio must be shown with \geqslant, and \leqslant must not appear.
            Assert.Contains(@"\geqslant", html);
            Assert.DoesNotContain(@"\leqslant", html);
        }

        [Fact]
        public void The_inputs_of_the_post_tensioned_duct_spacing_check_list_the_spacing_under_the_symbol_of_its_equation()
        {
            var results = new DetailingRulesResultECVM { Results = new List<OneDetailingRulesLineVM>
                { new MinPostTendonDuctSpacingECVM(0.1, 0.08, 0.8, new DetailingItemVM(1), 1, 0.06, 0.005, 0.016, 0.04, new Point2D(0, 0), new Point2D(0, 0.1)) } };

            var html = new Ec_8_10_1_3_3_EquationVariables(results, Settings(Code.EC2, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.EC2)).HtmlString;

            // The spacing is listed under the symbol of its own equation, and no aggregate-size
            // term is shown.
            Assert.Contains("Min_{PreTendonsSpacing,EC}=", html);
            Assert.DoesNotContain("aggregates", html);
        }

        [Fact]
        public void The_Spanish_joint_core_minimum_reinforcement_inputs_print_nothing_when_there_is_nothing_to_list()
        {
            var results = new DetailingRulesResultECVM { Results = new List<OneDetailingRulesLineVM>
                { new MinReinfAreaEC_UNE_VM(0, 0, 2, 1, 3e6, 435e6, 0.3, 0.5, null, new InternalForcesVM(), new InternalForcesVM(), null) } };

            // All areas are 0, so there is nothing to list and HtmlString stays null.
            var variables = new Ec_UNE_9_2_1_1_1_EquationVariables(results, false, Settings(Code.EC2, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.EC2));

            Assert.Null(variables.HtmlString);
        }

        [Fact]
        public void The_EC2_2023_imperfection_eccentricity_of_a_model_with_Z_up_is_shown_in_a_metric_report()
        {
            // The model is Z-up (eRightZUp), which the rendered eccentricity equation must
            // reflect.
            var result = new SecondOrderEffectResultEC23VM(true, 4, ECoordinateSystem.eRightZUp)
                { Eires = 0.02, SecondOrder_AlphaMRes = 0.5, Forces = new InternalForcesVM(-1e6, 50e3, 30e3, new VALTETIAStringDoesNotTranslate("Max")) };
            result.DirY.Ei = 0.01;

            var html = new EiEquationEc23(result, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, Settings(Code.EC23, UnitSystem.METRIC),
                new Variables(UnitSystem.METRIC, Code.EC23)).HtmlString;

            // The Z-up case is expected to bring a cosine term into the equation.
            Assert.Contains("cos", html);
        }

        [Fact]
        public void The_EC2_2023_crack_spacing_of_a_result_with_no_spacing_cap_is_the_computed_spacing()
        {
            // A cap of 0 means no cap, so the computed 0.25 m is the spacing, shown as 250 mm.
            var result = new CrackWidthOneResultEC23VM { S_r_m_cal = 0.25, S_r_m_cal_max = 0 };

            var html = new SrMaxEquationEc23(result, Settings(Code.EC23, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.EC23)).HtmlString;

            Assert.Contains("250", html);
        }

        [Fact]
        public void A_missing_value_counts_as_null_or_zero()
        {
            // null counts the same as zero.
            Assert.True(Numeric.IsNullOrZero(null));
        }

        [Fact]
        public void The_column_maximum_longitudinal_bar_spacing_picture_is_handed_back_to_its_caller()
        {
            var creator = new ResultSceneCreator(Settings(Code.EC2, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.EC2), new Logger(), new PictureHandler(),
                ResultSceneCreator.EChapter.DetailingRulesChapter);
            var spacing = new MaxColumnLongReinfDistanceECVM(0, 0.3, 0, 0.016, new DetailingItemVM(1), new List<Point2D> { new Point2D(-0.1, -0.2), new Point2D(0.1, -0.2) });

            // The aspect ratio passed is the picture's own width over height, 220/160.
            var svg = creator.CreateDetailigRulesColumnMaxLongReinfDistanceImage(ReportDocumentTests.RectangularSection(0.3, 0.5),
                new SvgCreatorSetting(string.Empty, 220, 160, EPictureTypes.SVG), spacing, 220.0 / 160);

            // The picture comes back to the caller as SVG markup.
            Assert.Contains("<svg", svg);
        }

        [Fact]
        public void The_French_minimum_reinforcement_with_zero_areas_shows_its_check_value()
        {
            // Both areas are 0, yet the check value must still be printed.
            var vm = new MinReinfAreaEC_Standard_VM(0, 0, 2, 1, 2.9e6, 500e6, 0.3, 0.45, null, new InternalForcesVM(), null, null);

            var html = new Ec_NF_9_2_1_1_1_Equation(vm, Settings(Code.EC2, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.EC2)).HtmlString;

            Assert.Contains("K_{app}=", html);
        }

        [Fact]
        public void The_effective_tension_depth_takes_a_third_of_h_minus_x()
        {
            // Hc_eff equals (h − x)/3 = (0.5 − 0.15)/3 ≈ 0.1167.
            var vm = new CrackWidthResultEc2VM { H = 0.5, D = 0.45, X = 0.15, Hc_eff = 0.35 / 3 };

            var html = new HceffEquation(vm, Settings(Code.EC2, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.EC2)).HtmlString;

            // The HTML must carry no inline colour style when Hc_eff matches the third of h − x.
            Assert.DoesNotContain("color:", html);
        }
    }
}
