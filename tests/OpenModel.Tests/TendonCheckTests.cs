/*
 * Checks the tendon stress limit row when a tendon has no loss record for the combination being
 * checked. The test copies the shared Emd data, places Tendon1 in section 1 of B1, and gives it a
 * Tendon1_B1 folder with geometry and stresses for combination 2 but losses only for combination
 * 1. It hands one hand-built ServiceabilityRare stress result to
 * XEP_StressLimitTendonCheckResults, and expects the section row to keep zeros because the tendon
 * is dropped.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MellaRia;
using MellaRia.CheckResults;
using SyneLin.OpenModel.Concrete.CheckResult;
using Xunit;

namespace OpenModel.Tests
{
    // The check reads the member folder through a shared instance, so these tests run alone.
    [CollectionDefinition("TendonCheck", DisableParallelization = true)]
    public class TendonCheckCollection { }

    [Collection("TendonCheck")]
    public class TendonCheckTests
    {
        [Fact]
        public void ATendonWithoutLossesForTheCombinationIsLeftOutOfTheSectionCheck()
        {
            string root = EmdFolder.Copy();
            try
            {
                // Tendons.emd in B1 puts Tendon1 in section 1, so the tendon would be checked if
                // its data were complete.
                File.WriteAllText(Path.Combine(root, "B1", "Tendons.emd"), "(:Section :ID 1 )\n  (:TendonBar :X 0 :Y -0.2 :&Tendon \"Tendon1\" :TendonSectionID 1 )\n");
                string tendon = Directory.CreateDirectory(Path.Combine(root, "Tendon1_B1")).FullName;
                // The tendon folder reuses the member's materials, places, loads and member info.
                foreach (string file in new[] { "Materials.emd", "Places.emd", "Load.emd", "MemberInfo.emd" })
                {
                    File.Copy(Path.Combine(root, "B1", file), Path.Combine(tendon, file));
                }

                File.WriteAllText(Path.Combine(tendon, "BeamMapping.emd"), "(:Section :ID 1 )\n  (:BeamInSection :&Beam \"B1\" :BeamSectionID 1 )\n");
                File.WriteAllText(Path.Combine(tendon, "TendonGeom.emd"), "(:TendonGeom :DuctDiam 0.05 :NumElemnsInTendon 1 :NumTendonsInGroup 1 :@Material \"Y1860\" :DuctMaterial 0 :TendonType 0 )\n");
                // Stresses exist for combination 2; only the losses are missing for it.
                File.WriteAllText(Path.Combine(tendon, "TendonStresses.emd"), "(:Section :ID 1 )\n  (:TendonStress :ID 2 :FinalStress 1.1e9 :SAT 1.3e9 :LED 0 :IsValid 1 )\n");
                // Losses only for combination 1, none for combination 2 that is checked
                File.WriteAllText(Path.Combine(tendon, "TendonLosses.emd"), "(:Section :ID 1 )\n  (:TendonLosses :ID 1 :FrictionalLoss 0 :AnchorageSetLoss 0 :ShortTermRelax 0 :SAT 1.3e9 :RelaxationPassed 0 :RelaxationToBePassed 0 :IsValid 1 )\n");
                // The backslash path is how the member's linked folders are found.
                XEP_EmdDir.Instance.Create(root + "\\B1");
                var combi = XEP_EmdDir.GetData().LoadFile.GetLoad().First(c => c.ID == 2);
                var section = XEP_EmdDir.GetPlaceFile().GetSectionsData().First(s => s.ID == 1);
                var stress = new ConcreteCheckResult { ResultType = CheckResultType.StressLimitationEc2 };
                // This single result would fill the row if the tendon were not left out.
                stress.CheckResults.Add(new ConcreteSLSCheckResultStressLimitationEc2
                {
                    CombiType = CombinationType.ServiceabilityRare, TypeCheck = TypeSLSLimitStressCheck.maximum_stress_in_tendons_EN_1992_1_1_7_2_5_NA,
                    Stress = 1.2e9, LimitStress = 1.4e9, InternalForces = new SyneLin.OpenModel.Result.ResultOfInternalForces { N = -2e6 },
                });

                var results = new List<ConcreteCheckResults> { new ConcreteCheckResults { CheckResults = { stress } } };
                SectionResult row = new XEP_StressLimitTendonCheckResults().CalculateResultForSectionCombi(section, combi, results);
                // No tendon of the section is checked, so the row stays empty
                Assert.Equal(0, row.doubleValues[0]);
                Assert.Equal(0, row.doubleValues[4]);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
