/*
 * Runs once before the tests of its namespace and writes seven EMD data sets as text in a nested
 * "(:Tag :Attribute value )" form, where indentation marks nesting. WriteDataSets names each set,
 * its member, its section count and its load combinations. Write turns these into three setup
 * files, one member folder of nine files, and a copy of the set's reference files. The internal
 * forces are computed per section from closed formulas, and every number goes through Text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NUnit.Framework;

namespace EmdConverterUT
{
    /// <summary>
    /// Writes the EMD data sets of the tests (UnitTests\C#UnitTestData\EMD_TEST_DATA_BASE\EmdToDceConverter\*,
    /// where the unit-test helper finds them from the test folder) and copies the reference section models of
    /// Xml4Test beside them. Every member is a simply supported EC_2G beam, 12 m long, with a 300 x 500 section,
    /// three bottom and two top bars, and the internal forces of a uniform load at each section.
    /// </summary>
    [SetUpFixture]
    public class EmdTestData
    {
        /// <summary>
        /// Member length in metres. It is written to 1DMemberInfo.emd and is the span of the load
        /// formulas and of the section positions.
        /// </summary>
        private const double c_length = 12.0;

        /// <summary>
        /// NUnit calls this once, before any fixture in the namespace runs, so every data set
        /// exists before a test reads it.
        /// </summary>
        [OneTimeSetUp]
        public void WriteDataSets()
        {
            // Two folders up from the test directory: for a test directory X\bin\Debug the root
            // becomes X\UnitTests\C#UnitTestData\EMD_TEST_DATA_BASE.
            string root = Path.Combine(new DirectoryInfo(TestContext.CurrentContext.TestDirectory).Parent.Parent.FullName,
                @"UnitTests\C#UnitTestData", "EMD_TEST_DATA_BASE");
            // Load combinations: key, combination type (2 ULS, 1 SLS characteristic), and N, Mz and SLS factor
            // over the bending moment of the uniform load.
            Write(root, "Basic", "Beam.4", 120, false, ("ULS", 2, 0.0, 0.0), ("SLS", 1, 0.0, 0.0));
            // The single ULS combination gets a constant N of -500e3 at every section.
            Write(root, "ULS_N_My", "Beam.4", 120, false, ("ULS", 2, -500e3, 0.0));
            // As above, plus Mz = 0.3 * My at each section; at midspan that is 0.3 * 540e3 =
            // 162e3.
            Write(root, "ULS_N_My_Mz", "Beam.4", 120, false, ("ULS", 2, -500e3, 0.3));
            Write(root, "SLS_My", "Beam.4", 120, false, ("SLS", 1, 0.0, 0.0));
            // The 2ndGEN sets use member Beam.1 with only 12 sections, so the sections are 12 / 11
            // ≈ 1.09 m apart.
            Write(root, "BasicReinf2ndGEN", "Beam.1", 12, false, ("ULS", 2, 0.0, 0.0), ("SLS", 1, 0.0, 0.0));
            Write(root, "CapacityCheckFull2ndGEN", "Beam.1", 12, false, ("ULS", 2, -300e3, 0.0));
            // Differs from the full set only by simplified = true, which writes 1 instead of 0 as
            // the first keyed value of Setup.emd.
            Write(root, "CapacityCheckSimplified2ndGEN", "Beam.1", 12, true, ("ULS", 2, -300e3, 0.0));
        }

        private static void Write(string root, string dataSet, string member, int sections, bool simplified,
            params (string Key, int CombiType, double N, double MzFactor)[] combinations)
        {
            string setupDir = Path.Combine(root, @"EmdToDceConverter\" + dataSet);
            string memberDir = Path.Combine(setupDir, member);
            // Creating the member folder also creates the set folder. Existing folders are kept,
            // and each file below is overwritten.
            Directory.CreateDirectory(memberDir);

            File.WriteAllText(Path.Combine(setupDir, "Setup.emd"), "(:Setup :NationalCode \"EC_2G\" )\n  (:ConcreteECEN23 )\n"
                + Guid("95D88190-F6CE-4415-9E85-3F04A5F5B409", simplified ? 1 : 0) + Guid("03B150C7-F66A-48C0-8509-4FB2768875A6", 1.0)
                + Guid("C9D8BEEC-16A3-4BA9-B2B9-06560457A1F0", 0.001) + Guid("BA16A0D7-259B-02D5-84B5-05236134351E", 20)
                + Guid("7D5AA1C7-D432-3C53-A8F7-841EC66B4661", 36));
            File.WriteAllText(Path.Combine(setupDir, "SetupNA2ndGen.emd"), "(:SetupNA :NationalCode \"EC_2G\" )\n  (:ECEN2ndGen )\n"
                + Guid("64424438-724D-4D6C-A6AA-7904D8946B89", 1.5) + Guid("2E34FC3C-600F-4C1A-AA81-A45096C56C9E", 1.5)
                + Guid("031A881D-B6D2-46F6-92CA-2ED30B4C9642", 1.15) + Guid("F0FF52AA-FBE4-4B9D-A3B0-71548DC4218C", 1.0)
                + Guid("B0C1D2E3-F4A5-4B6C-7D8E-9F0A1B2C3D4E", 1.15) + Guid("C5D6E7F8-A9B0-4C1D-2E3F-4A5B6C7D8E9F", 1.15)
                + Guid("A1B2C3D4-E5F6-4A7B-8C9D-0E1F2A3B4C5D", 1.0) + Guid("B6C7D8E9-F0A1-4B2C-3D4E-5F6A7B8C9D0E", 1.0)
                + Guid("80D0F351-F3C6-44F8-A8F1-548346E99605", 1.15) + Guid("8179F258-03D1-417E-819F-8BEFB3955352", 1.15)
                + Guid("BD627F47-FCB6-4BD0-8D4F-705DEDADFF13", 1.0) + Guid("62F420F1-66E6-4C60-B74A-98249534C8F0", 1.0)
                + Guid("C9A2E1D3-F8B7-4C0E-9D1F-3A2B8C9D0E1F", 1.4) + Guid("D4E5F6A7-B8C9-441F-A2B3-4C5D6E7F8A9B", 1.4)
                + Guid("E0F1A2B3-C4D5-4E6F-B7C8-9D0E1F2A3B4C", 1.15) + Guid("83A41B06-580A-46FD-B644-3DCA3C114B79", 0.6)
                + Guid("0168617B-E8CF-4E8D-827D-8E955D5A2836", 0.8) + Guid("90E0530D-9979-459B-8270-D71DF9109F12", 0.8)
                + Guid("EA2CC5D6-3B83-4DAB-9616-A2139EA22767", 0.8) + Guid("B2D3E4F5-6789-ABCD-EF01-23456789ABCD", 36500));
            File.WriteAllText(Path.Combine(setupDir, "CheckSettings.emd"), "(:CheckSettings )\n  (:Checks )\n    (:CapacityNM 1 )\n");

            File.WriteAllText(Path.Combine(memberDir, "MemberInfo.emd"), "(:Member )\n  (:Name \"" + member + "\" )\n");
            File.WriteAllText(Path.Combine(memberDir, "1DMemberInfo.emd"), "(:Member )\n  (:Length " + Text(c_length) + " )\n  (:IsPrismatic 1 )\n");
            File.WriteAllText(Path.Combine(memberDir, "MemberDataFromSetup.emd"), "(:MemberData )\n  (:Concrete )\n    (:MemberType 1 )\n    (:ConcreteSIA )\n"
                + "      (:ConcreteECEN23 )\n        (:MemberType 1 )\n  (:ConcreteECEN23 )\n");
            // Values are in SI base units: fck 30000000 Pa is 30 MPa. IDs 1 and 2 are what the
            // section component and the bars refer to through @Material.
            File.WriteAllText(Path.Combine(memberDir, "Materials.emd"), "(:Material :ID 1 :Name \"C30/37\" :Type eConcrete )\n"
                + "  (:EC :Ecm 33000000000 :fck 30000000 :fctm 2900000 :fctk_05 2000000 :CementClass 1 :TypeOfAggregate 1 )\n"
                + "(:Material :ID 2 :Name \"B500B\" :Type eRsteel )\n  (:EC :Es 200000000000 :fyk 500000000 :k 1.08 :eps_uk 0.05 )\n");
            // Outline of the 0.3 x 0.5 rectangle about its centre, closed by repeating the first
            // point, so five points.
            File.WriteAllText(Path.Combine(memberDir, "CrossSection.emd"), "(:CrossSection :Name \"RECT (300x500)\" )\n"
                + "  (:Geometry :FormCode 2003 :B 0.3 :H 0.5 )\n  (:Component :@Material 1 )\n    (:Shape )\n"
                + "      (:Point :X -0.15 :Y -0.25 )\n      (:Point :X 0.15 :Y -0.25 )\n      (:Point :X 0.15 :Y 0.25 )\n"
                + "      (:Point :X -0.15 :Y 0.25 )\n      (:Point :X -0.15 :Y -0.25 )\n"
                + "    (:Chars :dy 0 :dz 0 :cYUCS 0 :cZUCS 0 :alpha 0 )\n");
            // Three 20 mm bars at Y -0.2 and two 12 mm bars at Y 0.2, each 0.05 m inside the 0.25
            // m half height.
            File.WriteAllText(Path.Combine(memberDir, "Reinforcement.emd"), "(:Reinforcement )\n"
                + "  (:Bar :X -0.1 :Y -0.2 :D 0.02 :@Material 2 )\n  (:Bar :X 0 :Y -0.2 :D 0.02 :@Material 2 )\n"
                + "  (:Bar :X 0.1 :Y -0.2 :D 0.02 :@Material 2 )\n  (:Bar :X -0.1 :Y 0.2 :D 0.012 :@Material 2 )\n"
                + "  (:Bar :X 0.1 :Y 0.2 :D 0.012 :@Material 2 )\n");
            // One line per combination. ID i + 1 is the ID that the InternalForces entries below
            // use for the same combination.
            File.WriteAllText(Path.Combine(memberDir, "Load.emd"), string.Concat(combinations.Select((c, i) =>
                $"(:Load :ID {i + 1} :Type 1 :LimitState 0 :CombiKey \"{c.Key}\" :LoadName \"{c.Key}\" :CombiType {c.CombiType} :ActionType 0 )\n")));

            var places = new StringBuilder();
            var forces = new StringBuilder();
            for (int section = 0; section < sections; section++)
            {
                // Spreads the sections evenly from 0 to the full length, both ends included. With
                // 120 sections the step is 12 / 119 ≈ 0.1008 m. It needs at least two sections.
                double x = c_length * section / (sections - 1);
                places.Append($"(:Section :ID {section} :Dx {Text(x)} :X {Text(x)} :Y 0 :Z 0 )\n");
                forces.Append($"(:Section :ID {section} )\n");
                for (int i = 0; i < combinations.Length; i++)
                {
                    // Uniform load of 30 kN/m (ULS), 20 kN/m (SLS), with a torque of a tenth of the shear force.
                    double q = combinations[i].CombiType == 2 ? 30e3 : 20e3;
                    // Moment of a simply supported span: the ULS value at midspan is 30e3 * 6 * 6
                    // / 2 = 540e3, and it is 0 at both supports.
                    double my = q * x * (c_length - x) / 2;
                    // Shear falls linearly from q * L / 2 = 180e3 (ULS) at x = 0 to -180e3 at x =
                    // 12, passing zero at midspan.
                    double vz = q * (c_length / 2 - x);
                    // The long-term part repeats N, takes 0.6 of Vz and My, and has no torque and
                    // no Mz.
                    forces.Append($"  (:InternalForces :ID {i + 1} :N {Text(combinations[i].N)} :Vy 0 :Vz {Text(vz)} :Mx {Text(vz / 10)}"
                        + $" :My {Text(my)} :Mz {Text(combinations[i].MzFactor * my)} :IsCritical 1 )\n"
                        + $"    (:LongTerm :N {Text(combinations[i].N)} :Vy 0 :Vz {Text(0.6 * vz)} :Mx 0 :My {Text(0.6 * my)} :Mz 0 )\n");
                }
            }
            File.WriteAllText(Path.Combine(memberDir, "Places.emd"), places.ToString());
            File.WriteAllText(Path.Combine(memberDir, "InternalForces.emd"), forces.ToString());

            // Reference files come from TestDirectory\Xml4Test\<set>. A set without that folder
            // still gets an empty Xml4Test folder, and each copy overwrites an older file.
            string references = Path.Combine(TestContext.CurrentContext.TestDirectory, "Xml4Test", dataSet);
            Directory.CreateDirectory(Path.Combine(setupDir, "Xml4Test"));
            foreach (string reference in Directory.Exists(references) ? Directory.GetFiles(references) : new string[0])
            {
                File.Copy(reference, Path.Combine(setupDir, "Xml4Test", Path.GetFileName(reference)), true);
            }
        }

        /// <summary>
        /// Writes one keyed entry: the key line, then its value line nested one level deeper. For
        /// example, key K and 1.15 give (:K ) followed by (:Value 1.15 ).
        /// </summary>
        private static string Guid(string key, double value) => $"    (:{key} )\n      (:Value {Text(value)} )\n";

        /// <summary>
        /// Round-trip format in invariant culture, so the decimal point is always '.'. For example,
        /// 0.001 gives 0.001 and -500e3 gives -500000.
        /// </summary>
        private static string Text(double value) => value.ToString("R", CultureInfo.InvariantCulture);
    }
}
