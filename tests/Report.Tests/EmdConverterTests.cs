/*
 * Runs the converter on a copy of the Data/Emd member, made in a new temporary folder for each
 * test by the constructor and deleted in Dispose. Called with member, output folder and section
 * index, the converter writes that section as the engine's input file, which DceModel and the
 * calculator then read. Called with a single .dce file written by Config, it runs the named check
 * on all sections and writes tab-separated records to the results file. Run returns false on wrong
 * arguments, on an unknown or refused check, and when a result does not pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DceEngine;
using Xunit;

namespace Report.Tests
{
    /// <summary>
    /// The EMD converter (061) on the member of Data/Emd: an EC2:2023 beam B1 of three sections, 300 x 500 with four
    /// 20 mm bars, torque 12 kNm at sections 0 and 1 and 60 kNm at section 2 (CO1), and non-critical forces (CO2) at
    /// section 1.
    /// </summary>
    public class EmdConverterTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "emd-converter-" + Guid.NewGuid().ToString("N"));

        public EmdConverterTests()
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Emd");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Stripping the source folder and its separator keeps each file's relative path,
                // including subfolders, under the copy.
                string copy = Path.Combine(_folder, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }

        public void Dispose() => Directory.Delete(_folder, true);

        private string Member => Path.Combine(_folder, "B1");

        private string Output => Path.Combine(_folder, "out");

        private string Config(string check)
        {
            string path = Path.Combine(_folder, check + ".dce");
            // The results file is named after the check and placed in the output folder, and every
            // section is checked.
            File.WriteAllLines(path, new[] { "input=" + Member, "output=" + Output, "results=" + Path.Combine(Output, check + ".results"),
                "section=all", "exportXml=0", "DCEcheck=" + check, "DCEexecute=1", "output_format=detailed" });
            return path;
        }

        [Fact]
        public void The_converter_writes_a_section_of_an_EMD_member_as_the_engines_input_and_the_engine_checks_it()
        {
            using (var converter = new EmdConverterCore())
            {
                // The section argument "1" makes the converter write Sect_1.xml to the output
                // folder.
                Assert.True(converter.Run(new[] { Member, Output, "1" }));

                string section = Path.Combine(Output, "Sect_1.xml");
                var model = DceModel.Load(section);
                Assert.Equal(("B1", 30e6, 2e6, 500e6), (model.Name, model.Fck, model.Fctk005, model.Fyk));
                // The EMD shape closes by repeating its first point; the engine's outline does not.
                Assert.Equal(new[] { (-0.15, -0.25), (0.15, -0.25), (0.15, 0.25), (-0.15, 0.25) }, model.Outline);
                // Four 20 mm bars give 4 × π × 0.02² / 4 ≈ 1.2566e-3 m².
                Assert.Equal(4 * Math.PI * 0.02 * 0.02 / 4, model.Asl, 12);
                var forces = Assert.Single(model.Forces);
                Assert.Equal(("CO1", -100e3, 12e3, 75e3), (forces.Combination, forces.N, forces.Mx, forces.My));
                var combination = XDocument.Load(section).Root.Element("InternalForces");
                // CombiType 2 is the ultimate limit state, numbered 4 by the EC2:2023 model.
                Assert.Equal("4", (string)combination.Attribute("Type"));
                Assert.Equal(("LongTerm", "50000"), ((string)combination.Element("Part").Attribute("Name"), (string)combination.Element("Part").Attribute("My")));

                using (var calculator = new WrapperCalculator(Calculation.Code.EN))
                {
                    // Only torsion is calculated, and the calculator's log becomes the failure
                    // message if the run fails.
                    Assert.True(calculator.ExecuteCalculation(section, new List<Calculation.Type> { Calculation.Type.Torsion }, Math.PI / 4,
                        false, false, false, false, false, false, false, false, false, false, false, converter.GetDCESetupXml()), calculator.GetLog());
                    var torsion = XDocument.Load(DceCalculator.ResultsPath(section)).Root.Element("Torsion");
                    // gamma_C 1.5 of the annex: f_ctd = 1.33 MPa, T_Rd,c = 2 A_k f_ctd t_ef = 20.95 kNm, U = 12 / 20.95.
                    Assert.Equal(0.5729, double.Parse((string)torsion.Attribute("U"), CultureInfo.InvariantCulture), 4);
                }
            }
        }

        [Fact]
        public void A_check_run_writes_a_record_for_each_result_with_its_decimal_separator_and_fails_when_a_result_does_not_pass()
        {
            using (var converter = new EmdConverterCore())
            {
                // The comma shows up in the records as "2,5" and "0,572".
                converter.SetDecimalSeparator(',');
                converter.AddEWN("W12", 2);
                // Run returns false because section 2, with 60 kNm of torque, does not pass.
                Assert.False(converter.Run(new[] { Config("torsion") }));

                // The results file is UTF-16 with tab-separated fields, and its second field
                // numbers the records 0, 1 and 2.
                var records = File.ReadAllLines(Path.Combine(Output, "torsion.results"), Encoding.Unicode).Select(line => line.Split('\t')).ToList();
                Assert.Equal(new[] { "0", "1", "2" }, records.Select(record => record[1]));
                Assert.Equal(new[] { "B1", "1", "2,5", "0", "CO1", "", "CH_EC_TORSION" }, records[1].Take(7));
                // This is 12 / 20.95 ≈ 0.5729, the same utilisation the previous test reads from
                // the engine.
                Assert.StartsWith("0,572", records[1][7]);
                Assert.Equal(("OK", ""), (records[1][8], records[1][9]));
                Assert.Equal(("NOT OK", "W12"), (records[2][8], records[2][9]));
                // The value after the TRdc label is in newtons: about 20947 N, the 20.95 kNm of
                // the capacity.
                Assert.StartsWith("20947,", records[1][Array.IndexOf(records[1], "TRdc") + 1]);
            }
        }

        [Fact]
        public void A_run_fails_on_wrong_arguments_a_check_without_strategy_and_a_check_the_engine_refuses()
        {
            using (var converter = new EmdConverterCore())
            {
                // Member and output without a section index are rejected.
                Assert.False(converter.Run(new[] { Member, Output }));
                // Punching has no strategy, so the run fails.
                Assert.False(converter.Run(new[] { Config("punching") }));
                Assert.False(converter.Run(new[] { Config("shear") }));
                // For the refused shear check the results file is still created, but it is empty.
                Assert.Empty(File.ReadAllLines(Path.Combine(Output, "shear.results"), Encoding.Unicode));
            }
        }
    }
}
