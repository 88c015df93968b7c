/*
 * Drives member data stored as .emd files through the mapping and check pipeline, and runs the
 * console program as a separate process. EmdFolder.Copy gives each test its own copy of the test
 * data under the temp folder, and each test deletes that copy in finally, so a test can rewrite
 * files such as Load.emd without touching the shipped data. The in-process tests load the member
 * folder into the shared XEP_EmdDir instance and pick combination 2. They either run mappings on
 * one XEP_MappingCurrentData or build check results by hand, then turn the results into a
 * SectionResult row whose doubleValues are asserted by index. IdeaCalculationTests starts
 * IdeaCalculation.exe, captures its output and exit code, and reads the XML results file it leaves
 * in the member folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalteRex.EmdData.Interface;
using MellaRia;
using MellaRia.CheckResults;
using MellaRia.Mapping;
using PrideZa.RcsController;
using SyneLin.OpenModel.Concrete.CheckResult;
using SyneLin.OpenModel.Message;
using Xunit;

namespace OpenModel.Tests
{
    /// <summary>A copy of Data/Emd (the setups and the member folder B1) in a new temporary folder.</summary>
    internal static class EmdFolder
    {
        /// <summary>
        /// Walks every file under Data/Emd beside the test assembly and recreates it at the same
        /// relative path in a new folder named by a fresh GUID, so repeated runs never share a
        /// folder; the caller owns the returned root and must delete it.
        /// </summary>
        public static string Copy()
        {
            string target = Path.Combine(Path.GetTempPath(), "mellaria_" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Emd");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Strips the source root and its separator, e.g. ".../Data/Emd/B1/Load.emd"
                // becomes "B1/Load.emd", which is then joined onto the target root.
                string copy = Path.Combine(target, file.Substring(source.Length + 1));
                // File.Copy does not create folders, so a subfolder such as B1 must exist before
                // its first file is copied; CreateDirectory does nothing when the folder is
                // already there.
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }

            return target;
        }
    }

    public class MellaRiaTests
    {
        [Fact]
        public void EmdDataOfAMemberBecomesAnRcsRequestAndItsResultComesBackAsTheCapacityRow()
        {
            string root = EmdFolder.Copy();
            try
            {
                // Loads the member folder into the shared instance; the static calls that follow
                // (PrepareDataForSection, GetData, GetPlaceFile) read from it, so this must come
                // first.
                XEP_EmdDir.Instance.Create(Path.Combine(root, "B1"));
                XEP_EmdDir.PrepareDataForSection(1);
                // First throws if Load.emd has no combination with ID 2, so the test data must
                // keep that combination.
                IXEP_EmdLoadCombiData combi = XEP_EmdDir.GetData().LoadFile.GetLoad().First(c => c.ID == 2);
                var data = new XEP_MappingCurrentData { m_sectionID = 1, m_origSectionID = 1, m_loadCombiData = combi };
                data.ResetData();
                // XEP_ConcreteMemberDataFromSetupMapping is left out: it holds a WPF value converter, which Mono cannot load.
                var mappings = new XEP_BaseIomMapping[]
                {
                    new XEP_ConcreteMaterialMapping(), new XEP_ReinforcementMaterialMapping(), new XEP_CheckMember1DMapping(),
                    new XEP_StagedCheckSectionMapping(), new XEP_CrossSectionMapping(), new XEP_ReinforcementMapping(),
                    new XEP_SetupMapping(), new XEP_StagesLoadingMapping(), new XEP_ExtremeInputLoad(),
                };
                // The mappings run in array order, all writing into the one data object whose
                // m_iom is then handed to the controller.
                foreach (var mapping in mappings)
                {
                    mapping.Run(data);
                }

                List<ConcreteCheckResults> results;
                // Results are copied into a list inside the using block, so they stay usable after
                // the controller is disposed.
                using (var controller = new IdeaRcsController())
                {
                    // The test stops here if the open model cannot be opened; the messages are not
                    // inspected.
                    Assert.True(controller.OpenIdeaProjectFromIdeaOpenModel(data.m_iom, "B1", out OpenMessages messages));
                    controller.Calculate(null);
                    // The cast gives the null a type so the List<int> overload is chosen; from
                    // each section result only the extreme at data.m_extremeInx is kept.
                    results = controller.GetResultOnSection((List<int>)null).Select(s => s.ExtremeResults[data.m_extremeInx]).ToList();
                }

                // Section 1 is the same section the mapping data was built for.
                var section = XEP_EmdDir.GetPlaceFile().GetSectionsData().First(s => s.ID == 1);
                SectionResult row = new XEP_CapacityCheckResults().CalculateResultForSectionCombi(section, combi, results);
                // N_Ed, M_Edy and the diagram utilisation; N_Rd at M_Edy on the tension (+) and compression (-) side
                Assert.Equal(-70000, row.doubleValues[7]);
                // M_Edy is compared exactly: it is not derived within the test, only read from the
                // test data.
                Assert.Equal(100000, row.doubleValues[8]);
                // The utilisation comes from the solver, so only a range is asserted, not an exact
                // value.
                Assert.InRange(row.doubleValues[12], 0.4, 0.6);
                // Tension capacity must be positive and compression capacity beyond -2e6, matching
                // the sign rule in the comment above.
                Assert.True(row.doubleValues[1] > 0 && row.doubleValues[4] < -2e6);
            }
            finally
            {
                // The recursive delete removes the whole copied tree, including files the test
                // rewrote.
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ACharacteristicCombinationWithoutSlsResultSetsIsMappedFromItsOwnForces()
        {
            string root = EmdFolder.Copy();
            try
            {
                string load = Path.Combine(root, "B1", "Load.emd");
                // Rewrites the header of combination 2 in Load.emd so its CombiType becomes 8
                // before the folder is loaded; Replace needs an exact text match, so if the data
                // file changes this leaves it untouched and the next assertion fails.
                File.WriteAllText(load, File.ReadAllText(load).Replace(":ID 2 :Type 1 :LimitState 1 :CombiKey \"CO2\" :LoadName \"CO2\" :CombiType 2",
                    ":ID 2 :Type 1 :LimitState 1 :CombiKey \"CO2\" :LoadName \"CO2\" :CombiType 8"));
                XEP_EmdDir.Instance.Create(Path.Combine(root, "B1"));
                XEP_EmdDir.PrepareDataForSection(1);
                IXEP_EmdLoadCombiData combi = XEP_EmdDir.GetData().LoadFile.GetLoad().First(c => c.ID == 2);
                // Guards that the rewrite took effect before the mapping is judged.
                Assert.Equal(8, combi.CombiType);
                var data = new XEP_MappingCurrentData { m_sectionID = 1, m_origSectionID = 1, m_loadCombiData = combi };
                data.ResetData();
                // Only these three mappings are needed to build the staged check section and its
                // extremes.
                foreach (var mapping in new XEP_BaseIomMapping[] { new XEP_CheckMember1DMapping(), new XEP_StagedCheckSectionMapping(), new XEP_ExtremeInputLoad() })
                {
                    mapping.Run(data);
                }

                // Single asserts that the characteristic combination yields exactly one extreme;
                // the cast reaches Extremes on the concrete CheckSection type.
                Assert.Single(((SyneLin.OpenModel.Concrete.CheckSection)data.m_stagedCheckSection).Extremes);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void TheTendonStressRowOfACharacteristicCombinationTakesTheForcesOfItsCharacteristicResult()
        {
            string root = EmdFolder.Copy();
            try
            {
                string load = Path.Combine(root, "B1", "Load.emd");
                // Same CombiType rewrite as above, matched on a shorter piece of the header.
                File.WriteAllText(load, File.ReadAllText(load).Replace(":CombiKey \"CO2\" :LoadName \"CO2\" :CombiType 2", ":CombiKey \"CO2\" :LoadName \"CO2\" :CombiType 8"));
                // Puts a bar of Tendon1 into section 1 of B1 at Y = -0.2.
                File.WriteAllText(Path.Combine(root, "B1", "Tendons.emd"), "(:Section :ID 1 )\n  (:TendonBar :X 0 :Y -0.2 :&Tendon \"Tendon1\" :TendonSectionID 1 )\n");
                // The tendon's own folder is Tendon1_B1, beside the member folder B1.
                string tendon = Directory.CreateDirectory(Path.Combine(root, "Tendon1_B1")).FullName;
                foreach (string file in new[] { "Materials.emd", "Places.emd", "Load.emd", "MemberInfo.emd" })
                {
                    File.Copy(Path.Combine(root, "B1", file), Path.Combine(tendon, file));
                }

                // BeamMapping ties tendon section 1 to section 1 of beam B1; the stress and loss
                // records below are for combination ID 2, the one being checked.
                File.WriteAllText(Path.Combine(tendon, "BeamMapping.emd"), "(:Section :ID 1 )\n  (:BeamInSection :&Beam \"B1\" :BeamSectionID 1 )\n");
                File.WriteAllText(Path.Combine(tendon, "TendonGeom.emd"), "(:TendonGeom :DuctDiam 0.05 :NumElemnsInTendon 1 :NumTendonsInGroup 1 :@Material \"Y1860\" :DuctMaterial 0 :TendonType 0 )\n");
                File.WriteAllText(Path.Combine(tendon, "TendonStresses.emd"), "(:Section :ID 1 )\n  (:TendonStress :ID 2 :FinalStress 1.1e9 :SAT 1.3e9 :LED 0 :IsValid 1 )\n");
                File.WriteAllText(Path.Combine(tendon, "TendonLosses.emd"), "(:Section :ID 1 )\n  (:TendonLosses :ID 2 :FrictionalLoss 0 :AnchorageSetLoss 0 :ShortTermRelax 0 :SAT 1.3e9 :RelaxationPassed 0 :RelaxationToBePassed 0 :IsValid 1 )\n");
                // The member's linked folders are found by its backslash path.
                XEP_EmdDir.Instance.Create(root + "\\B1");
                // Unlike the first test, no PrepareDataForSection call is made here; the
                // combination and section are read straight from the loaded files.
                IXEP_EmdLoadCombiData combi = XEP_EmdDir.GetData().LoadFile.GetLoad().First(c => c.ID == 2);
                var section = XEP_EmdDir.GetPlaceFile().GetSectionsData().First(s => s.ID == 1);
                var stress = new ConcreteCheckResult { ResultType = CheckResultType.StressLimitationEc2 };
                // Two tendon stress results stand in for solver output: an Ultimate one with N =
                // -1e6 and a ServiceabilityRare one with N = -2e6.
                foreach (var (type, n) in new[] { (CombinationType.Ultimate, -1e6), (CombinationType.ServiceabilityRare, -2e6) })
                {
                    stress.CheckResults.Add(new ConcreteSLSCheckResultStressLimitationEc2
                    {
                        CombiType = type, TypeCheck = TypeSLSLimitStressCheck.maximum_stress_in_tendons_EN_1992_1_1_7_2_5_NA,
                        Stress = 1.2e9, LimitStress = 1.4e9, InternalForces = new SyneLin.OpenModel.Result.ResultOfInternalForces { N = n },
                    });
                }

                // The collection initializer adds the stress result to the existing CheckResults
                // list.
                var results = new List<ConcreteCheckResults> { new ConcreteCheckResults { CheckResults = { stress } } };
                SectionResult row = new XEP_StressLimitTendonCheckResults().CalculateResultForSectionCombi(section, combi, results);
                // N of the combination and N of the characteristic combination
                Assert.Equal(-2e6, row.doubleValues[1]);
                Assert.Equal(-2e6, row.doubleValues[11]);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}

namespace OpenModel.Tests
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    public class IdeaCalculationTests
    {
        /// <summary>
        /// Quotes every argument and starts the program directly, or through mono when the
        /// Mono.Runtime type is present. It returns the exit code, with standard output followed by
        /// standard error in output.
        /// </summary>
        private static int Run(out string output, params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IdeaCalculation.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            string arguments = string.Join(" ", args.Select(a => "\"" + a + "\""));
            var start = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                // Both streams are read to their end before WaitForExit, and the output is their
                // concatenation.
                output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                // ExitCode may only be read once the process has exited, hence the wait.
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void TheProgramChecksTheMemberFolderItIsGivenAndWritesOneRowPerSectionCombinationAndCheck()
        {
            string root = EmdFolder.Copy();
            try
            {
                string member = Path.Combine(root, "B1");
                var id = Guid.NewGuid();

                // The arguments are the member folder, a GUID and "true"; exit code 0 is expected.
                Assert.Equal(0, Run(out string output, member, id.ToString(), "true"));

                XEP_MemberCheckResults results;
                using (var stream = File.OpenRead(Path.Combine(member, OBVOLOR_MellaRia.ResultsFileName)))
                {
                    results = (XEP_MemberCheckResults)new XmlSerializer(typeof(XEP_MemberCheckResults)).Deserialize(stream);
                }

                // The GUID passed on the command line comes back as the results' ApplicationId.
                Assert.Equal(id, results.ApplicationId);
                // 3 sections, 2 combinations, the capacity check the settings ask for and the overall check
                Assert.Equal(12, results.Rows.Count);
                // Distinct keeps first-occurrence order and Assert.Equal compares in order, so the
                // capacity check must appear before the overall check.
                Assert.Equal(new[] { MellaRia.Infrastructure.XEP_CheckResultsId.CapacityCheck_NM_ULS, MellaRia.Infrastructure.XEP_CheckResultsId.OveralCheck },
                    results.Rows.Select(r => r.CheckId).Distinct().ToArray());
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ArgumentsThatFailTheValidationEndTheProgramWithoutOutput()
        {
            string root = EmdFolder.Copy();
            try
            {
                string member = Path.Combine(root, "B1");
                string id = Guid.NewGuid().ToString();
                // Cases in order: too few arguments, a bare folder name instead of the member
                // path, a malformed GUID, a third argument that is not a boolean, and one argument
                // too many.
                var invalid = new[]
                {
                    new[] { member },
                    new[] { "B1", id },
                    new[] { member, "not-a-guid" },
                    new[] { member, id, "maybe" },
                    new[] { member, id, "true", "extra" },
                };
                foreach (var args in invalid)
                {
                    // Invalid arguments still give exit code 0, and nothing at all is printed.
                    Assert.Equal(0, Run(out string output, args));
                    Assert.Equal(string.Empty, output);
                }

                // Rejected arguments also leave no results file in the member folder.
                Assert.False(File.Exists(Path.Combine(member, OBVOLOR_MellaRia.ResultsFileName)));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
