using PrideLor.Infrastructure;
using PrideLor.UnitTest;

namespace EmdConverterUT
{
    using NUnit.Framework;
    using System.Linq;

    [TestFixture]
    [Category("Emd converter")]
    public class UT_EmdLoader
    {
        /// <summary>
        /// A single helper is created in the constructor and shared by all tests in the fixture.
        /// </summary>
        private readonly IXEP_UTHelper m_helper;

        private System.IO.DirectoryInfo m_emdDir;

        private System.IO.DirectoryInfo m_xml4testDir;

        private System.IO.DirectoryInfo m_outputDir;

        /// <summary>
        /// This is the count of all direct child elements of SUBCODE, both checked and unchecked
        /// ones. It must be updated whenever a setup value is added to or removed from the
        /// transfer.
        /// </summary>
        private const int c_expectedDceSetupValueCount = 31;

        /// <summary>
        /// Constructor of UT_EmdLoader.
        /// </summary>
        public UT_EmdLoader()
        {
            m_helper = OBVOLOR_CommonLibFactory.GetUTHelper();
        }

        public void InitEachBase(string testPath, string beamID)
        {
            try
            {
                // This relies on UnitTestPath having been set by InitAllBase, which the
                // OneTimeSetUp method runs before any test.
                var unitTestFolder = m_helper.GetUTDirectory(TestContext.CurrentContext.TestDirectory);

                // create folder with EMD input data structure
                m_emdDir = new System.IO.DirectoryInfo(System.IO.Path.Combine(unitTestFolder.FullName, "EMD_TEST_DATA_BASE", testPath, beamID));
                // folder with reference output
                m_xml4testDir = new System.IO.DirectoryInfo(System.IO.Path.Combine(unitTestFolder.FullName, "EMD_TEST_DATA_BASE", testPath, "Xml4Test"));
                // folder where test output is saved
                m_outputDir = new System.IO.DirectoryInfo(System.IO.Path.Combine(unitTestFolder.FullName, "EMD_TEST_DATA_BASE", testPath, "TestOutput"));
                // Only TestOutput is created. The EMD input folder and Xml4Test must already
                // exist, or loading and comparison fail.
                if (!m_outputDir.Exists)
                {
                    m_outputDir.Create();
                }
            }
            catch (System.Exception e)
            {
                // Any path or IO exception while setting up folders becomes a test failure
                // carrying the exception message instead of an unhandled error.
                Assert.True(false, e.Message);
            }
        }

        public void InitAllBase()
        {
            // setup UnitTest root path
            m_helper.UnitTestPath = @"UnitTests\C#UnitTestData";
        }

        /// <summary>
        /// Runs the DCE converter over a temp config INI and compares the generated
        /// results file against the reference in Xml4Test\.
        /// </summary>
        public void CheckExportWithResults(string directory, string member, string checkType = "flexure")
        {
            var testPath = @"EmdToDceConverter\" + directory;
            InitEachBase(testPath, member);

            System.Console.WriteLine("Input Emd: " + m_emdDir.FullName);
            System.Console.WriteLine("Output: " + m_outputDir.FullName);

            var resultsFileName = member + ".results";
            var resultsPath = System.IO.Path.Combine(m_outputDir.FullName, resultsFileName);

            // temp config INI located in the test output directory
            var inputPath = System.IO.Path.Combine(m_outputDir.FullName, "_temp_config.dce");
            // The config is a plain key=value list. The results file is written into TestOutput,
            // which is where a new reference is copied from.
            System.IO.File.WriteAllLines(inputPath, new[]
            {
                "input=" + m_emdDir.FullName,
                "output=" + m_outputDir.FullName,
                "results=" + resultsPath,
                "section=all",
                "exportXml=0",
                "DCEcheck=" + checkType,
                "DCEexecute=1",
                "output_format=brief"
            });

            var converter = new EmdConverterCore();
            Assert.That(converter, Is.Not.Null);
            // The separator is set before Run so that numbers in the results use '.', matching the
            // stored reference whatever the machine culture is.
            converter.SetDecimalSeparator('.');

            // This Run takes a single argument, the config file path. The three-argument form used
            // elsewhere passes the input folder, output folder and section id directly.
            bool success = converter.Run(new[] { inputPath });
            Assert.That(success, Is.True, "Converter Run failed");
            Assert.That(System.IO.File.Exists(resultsPath), Is.True,
                "Results file was not generated at: " + resultsPath);

            // compare against Xml4Test reference
            var referenceResultsPath = System.IO.Path.Combine(m_xml4testDir.FullName, resultsFileName);
            // A missing reference fails with copy instructions. To create a new benchmark, run
            // once, check the output, then copy it into Xml4Test.
            Assert.That(System.IO.File.Exists(referenceResultsPath), Is.True,
                "Reference results not found. Copy " + resultsFileName + " from TestOutput\\ to Xml4Test\\");

            // Both files are read as UTF-16 (Encoding.Unicode), so the converter must write the
            // results in that encoding too. Lines are compared one by one, so a file with one
            // extra or missing line fails even if every shared line matches.
            bool ok = System.IO.File.ReadLines(referenceResultsPath, System.Text.Encoding.Unicode)
                .SequenceEqual(System.IO.File.ReadLines(resultsPath, System.Text.Encoding.Unicode));
            Assert.That(ok, Is.True, "Results mismatch between TestOutput and Xml4Test");
        }

        public void CheckExport(string directory, string member, int numSections)
        {
            // there are different number of fully reinforced sections in the Beams to test
            var sects = new[] { 0, 5, numSections / 2, numSections - 1 };

            var testPath = @"EmdToDceConverter\" + directory;
            InitEachBase(testPath, member);

            System.Console.WriteLine("Input Emd: " + m_emdDir.FullName);
            System.Console.WriteLine("Output Xml: " + m_outputDir.FullName);

            var converter = new EmdConverterCore();
            Assert.That(converter, Is.Not.Null);

            bool success = converter.LoadEmd(m_emdDir.FullName);
            // In this path the separator is set after LoadEmd but before any Run, so exported
            // numbers use '.'.
            converter.SetDecimalSeparator('.');

            Assert.That(success, Is.True);

            int numOfSections = converter.GetNumberOfSections();
            Assert.That(numOfSections, Is.EqualTo(numSections));

            // save benchmark sections
            foreach (var sId in sects)
            {
                var args = new[] { m_emdDir.FullName, m_outputDir.FullName, sId.ToString() };
                // The return value of Run is not checked here. A section that was not written
                // shows up later, when ReadLines throws on the missing file.
                converter.Run(args);
            }

            // compare XML reports with their benchmarks
            foreach (var sId in sects)
            {
                // The output name pattern Sect_<id>.xml must match what Run writes for the section
                // id passed as the third argument.
                bool ok = System.IO.File.ReadLines(System.IO.Path.Combine(m_xml4testDir.FullName, "Sect_" + sId.ToString() + ".xml"))
                    .SequenceEqual(System.IO.File.ReadLines(System.IO.Path.Combine(m_outputDir.FullName, "Sect_" + sId.ToString() + ".xml")));
                Assert.That(ok, Is.True, string.Format(@"Section {0} mismatch", sId));
            }
        }

        [OneTimeSetUp]
        public void InitAll()
        {
            InitAllBase();
        }

        /// <summary>
        /// Load, export one section and compare XML output with the benchmark
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckLoadAndExportForOneSection()
        {
            string testPath = @"EmdToDceConverter\Basic";
            InitEachBase(testPath, "Beam.4");

            System.Console.WriteLine("Input Emd: " + m_emdDir.FullName);
            System.Console.WriteLine("Output Xml: " + m_outputDir.FullName);

            // TestOutput directory was created in initEachBase()

            EmdConverterCore ec = new EmdConverterCore();
            Assert.That(ec, Is.Not.Null);

            bool success = ec.LoadEmd(m_emdDir.FullName);
            Assert.That(success, Is.True);
            ec.SetDecimalSeparator('.');

            int sections = ec.GetNumberOfSections();
            // Beam.4 in the Basic data set has 120 sections; section 5 is one of the benchmarks in
            // Xml4Test.
            Assert.That(sections, Is.EqualTo(120));

            var args = new string[3] { m_emdDir.FullName, m_outputDir.FullName, "5" };
            ec.Run(args);

            bool ok = System.IO.File.ReadLines(System.IO.Path.Combine(m_xml4testDir.FullName, "Sect_5.xml"))
                .SequenceEqual(System.IO.File.ReadLines(System.IO.Path.Combine(m_outputDir.FullName, "Sect_5.xml")));
            Assert.That(ok, Is.True);
        }

        /// <summary>
        /// Load, export and compare XML output with its benchmark
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckBasic()
        {
            CheckExport("Basic", "Beam.4", 120);
        }

        /// <summary>
        /// Load Beam.4
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckULS_N_My()
        {
            CheckExport("ULS_N_My", "Beam.4", 120);
        }

        /// <summary>
        /// Load Beam.4
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckULS_N_My_Mz()
        {
            CheckExport("ULS_N_My_Mz", "Beam.4", 120);
        }

        /// <summary>
        /// Load Beam.4
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckSLS_My()
        {
            CheckExport("SLS_My", "Beam.4", 120);
        }

        /// <summary>
        /// Load Beam.1 (2nd gen EC_2G)
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckBasicReinf2ndGEN()
        {
            CheckExport("BasicReinf2ndGEN", "Beam.1", 12);
        }

        /// <summary>
        /// Load Beam.1 (2nd gen EC_2G)
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckCapacityCheckFull2ndGEN()
        {
            CheckExport("CapacityCheckFull2ndGEN", "Beam.1", 12);
        }

        /// <summary>
        /// Load Beam.1 (2nd gen EC_2G)
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckCapacityCheckSimplified2ndGEN()
        {
            CheckExport("CapacityCheckSimplified2ndGEN", "Beam.1", 12);
        }

        /// <summary>
        /// Run the full capacity check of Beam.1 (2nd gen EC_2G) and compare the results with the benchmark
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckCapacityCheckFull2ndGENResults()
        {
            CheckExportWithResults("CapacityCheckFull2ndGEN", "Beam.1", "flexure");
        }

        /// <summary>
        /// Run the simplified capacity check of Beam.1 (2nd gen EC_2G) and compare the results with the benchmark
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckCapacityCheckSimplified2ndGENResults()
        {
            CheckExportWithResults("CapacityCheckSimplified2ndGEN", "Beam.1", "flexure");
        }

        /// <summary>
        /// Reads a setup vector from the DCE setup XML and returns its values as double[].
        /// </summary>
        private static double[] GetSetupVector(System.Xml.Linq.XElement subcode, string key)
        {
            var vector = subcode.Element(key);
            if (vector == null)
            {
                return null;
            }
            // Each component is the "value" attribute of a "v" child, in document order. It is
            // parsed with the invariant culture so that '.' is the decimal point. A "v" without
            // that attribute throws. A key with no "v" children gives an empty array; a missing
            // key gives null.
            return vector.Elements("v")
                .Select(v => double.Parse(v.Attribute("value").Value, System.Globalization.CultureInfo.InvariantCulture))
                .ToArray();
        }

        /// <summary>
        /// Verifies that a setup vector exists with the expected values transferred from the EMD National Annex.
        /// </summary>
        private static void CheckSetupVector(System.Xml.Linq.XElement subcode, string key, double[] expected, string setupXml)
        {
            var values = GetSetupVector(subcode, key);
            Assert.That(values, Is.Not.Null, key + " is missing from the DCE setup.\n" + setupXml);
            Assert.That(values.Length, Is.EqualTo(expected.Length),
                string.Format(@"{0} must have {1} components, got {2}." + "\n", key, expected.Length, values.Length) + setupXml);
            // The comparison is per component, in order, with an absolute tolerance of 1e-9.
            Assert.That(values, Is.EqualTo(expected).Within(1e-9), key + " values transferred from the National Annex are wrong.\n" + setupXml);
        }

        /// <summary>
        /// Verifies that all setup values of the DCE setup generated by EMD converter were transferred
        /// to the DCE. Fails if the number of transferred values changes (setup value added or removed
        /// in the converter or in the DCE) or if any of the checked values has wrong value.
        /// </summary>
        [Test]
        [Category(@"UT_JalteRex")]
        public void CheckAllSetupValuesTransferredToDce()
        {
            string testPath = @"EmdToDceConverter\BasicReinf2ndGEN";
            InitEachBase(testPath, "Beam.1");

            System.Console.WriteLine("Input Emd: " + m_emdDir.FullName);

            var converter = new EmdConverterCore();
            Assert.That(converter, Is.Not.Null);
            bool success = converter.LoadEmd(m_emdDir.FullName);
            Assert.That(success, Is.True);
            converter.SetDecimalSeparator('.');

            // Section "0" is exported only to make the converter build its DCE setup, which
            // GetDCESetupXml reads afterwards.
            var args = new string[3] { m_emdDir.FullName, m_outputDir.FullName, "0" };
            converter.Run(args);

            string setupXml = converter.GetDCESetupXml();
            Assert.That(string.IsNullOrEmpty(setupXml), Is.False,
                "DCE setup XML was not generated - FillSetupsToDataModel did not run (model not full / not EC_2G?).");

            // The null-conditional operator turns a missing root into a null subcode, which the
            // next assert reports along with the XML.
            var subcode = System.Xml.Linq.XDocument.Parse(setupXml).Root?.Element("SUBCODE");
            Assert.That(subcode, Is.Not.Null, "SUBCODE element missing in DCE setup XML:\n" + setupXml);

            // ---- 1. all setup values transferred ----
            int transferredValueCount = subcode.Elements().Count();
            Assert.That(transferredValueCount, Is.EqualTo(c_expectedDceSetupValueCount),
                string.Format("Number of setup values transferred to the DCE changed (expected {0}, got {1}). ",
                              c_expectedDceSetupValueCount, transferredValueCount)
                + "An EMD->DCE setup value is no longer filled, or a new one was added. Setup XML:\n" + setupXml);

            // ---- 2. checked values transferred with correct values ----
            double gammaC = 1.5;
            double gammaS = 1.15;
            double gammaSp = 1.15;
            double gammaV = 1.4;

            // EC23 2nd gen EMD - EC23_GAMMA_C
            // components: 1 concrete_in_flexural_and_axial_compression, 2 concrete_in_shear_and_punching,
            //             3 reinforcing_steel_and_unbonded_prestressing_steel, 4 bonded_prestressing_steel
            double[] gammaCExpected = { gammaC, 1.5, 1.15, 1.0 };
            CheckSetupVector(subcode, "EC23_GAMMA_C", gammaCExpected, setupXml);
            // EC23 2nd gen EMD - EC23_GAMMA_S
            double[] gammaSExpected = { gammaS, gammaS, 1.0, 1.0 };
            CheckSetupVector(subcode, "EC23_GAMMA_S", gammaSExpected, setupXml);
            // EC23 2nd gen EMD - EC23_GAMMA_SP
            double[] gammaSpExpected = { gammaSp, gammaSp, 1.0, 1.0 };
            CheckSetupVector(subcode, "EC23_GAMMA_SP", gammaSpExpected, setupXml);
            // EC23 2nd gen EMD - EC23_GAMMA_V
            // components: 1 concrete_shear, 2 transversal_shear_reinforcement, 3 concrete_punching
            double[] gammaVExpected = { gammaV, gammaV, 1.15 };
            CheckSetupVector(subcode, "EC23_GAMMA_V", gammaVExpected, setupXml);

            // EC23 2nd gen EMD - EC23_TABLE_9_1
            // components: 0 minimum_spacing_limit_factor, 1 stress_limit_reinforcement, 2 stress_limit_prestress
            double[] table91Expected = { 0.8, 0.8, 0.8 };
            var table91 = GetSetupVector(subcode, "EC23_TABLE_9_1");
            Assert.That(table91, Is.Not.Null, "EC23_TABLE_9_1 is missing from the DCE setup.\n" + setupXml);
            Assert.That(table91.Length, Is.EqualTo(table91Expected.Length),
                string.Format(@"EC23_TABLE_9_1 must have {0} components, got {1}." + "\n", table91Expected.Length, table91.Length) + setupXml);
            // only the stress limit values are checked
            Assert.That(table91[1], Is.EqualTo(table91Expected[1]).Within(1e-9), "EC23_TABLE_9_1[1] (stress limit in reinforcement) wrong.\n" + setupXml);
            Assert.That(table91[2], Is.EqualTo(table91Expected[2]).Within(1e-9), "EC23_TABLE_9_1[2] (stress limit in prestress) wrong.\n" + setupXml);

            // EC23 2nd gen EMD - EC23_TABLE_9_2
            // components: 0 minimum_reinforcement_1, 1 minimum_reinforcement_2, 2 maximum_reinforcement,
            //             3 compressive_stress_limit, 4 compressive_stress_limit_for_pretensioned_elements
            double[] compressiveStressLimit = { 0.0002, 0.0002, 0.0003, 0.6, 0.6 };
            CheckSetupVector(subcode, "EC23_TABLE_9_2", compressiveStressLimit, setupXml);
            // The vector is read a second time here because CheckSetupVector does not return it.
            // CheckSetupVector has already proved it non-null with 5 components, so indexes 3 and
            // 4 are valid.
            var table92 = GetSetupVector(subcode, "EC23_TABLE_9_2");
            // The expected array already pins both values to 0.6. This extra check also requires
            // them to stay equal to each other, since both come from the same annex value.
            Assert.That(table92[4], Is.EqualTo(table92[3]).Within(1e-9),
                "EC23_TABLE_9_2[4] (pretensioned compressive-stress limit) must equal [3] (same NA source), not a hardcoded constant.\n" + setupXml);
        }
    }
}
